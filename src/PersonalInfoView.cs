/*
 * Personal information page of the main screen; the holder SubView only keeps a reference to it.
 */
public class PersonalInfoView : View
{
}
