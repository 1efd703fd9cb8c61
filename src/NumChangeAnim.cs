/*
 * Shows a signed change next to a counter: ChangeCount hides the count label and plays the
 * animation, and AnimEnd then rolls the label from the old to the new value.
 */
using UnityEngine;

public class NumChangeAnim : MonoBehaviour
{
    public UILabel AddCount;
	public UILabel CrtCount;
	private int m_numStart;
	private int m_numEnd;
	private bool m_isAnim;

	void OnEnable()
	{
		if(m_isAnim)
			AnimPlay();
	}
	
	public void ChangeCount(int numEnd, int countChange)
	{
		string addText;
		if(countChange > 0)
			addText = "+" + countChange.ToString();
		else
			addText = countChange.ToString();
		
		AddCount.text = addText;
		// The old value is derived: numEnd 120 with change 20 rolls from 100 to 120 under "+20".
		m_numStart = numEnd - countChange;
		m_numEnd = numEnd;
		
		AnimPlay();
	}

	private void AnimPlay()
	{
		m_isAnim = true;
		CrtCount.gameObject.SetActive(false);
		animation.Play();
	}
	
	private void AnimEnd()
	{
		if(m_isAnim)
		{
			m_isAnim = false;
			
			CrtCount.gameObject.SetActive(true);
			NumRoll.Roll(CrtCount, m_numStart, m_numEnd, 1f);
		}
	}

}
