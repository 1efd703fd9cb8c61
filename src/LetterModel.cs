/*
 * A BONUS letter item ("B", "O", "N", "U", "S", or "BONUS" for the reward letter).
 */
public class LetterModel : ItemModel
{
    private string m_letter;

    public LetterModel(string letter)
    {
        m_letter = letter;
    }
}
