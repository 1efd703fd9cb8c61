/*
 * Popup notice payload: title, text, pet data, and OK and Cancel buttons, plus the inherited
 * NoticeState.
 */
using UnityEngine;

public class UINoticePopOutArgs : MessageAgrs
{
    public string NoticeTitleText;
    public string NoticeText;
    public PetData ThePetData;
      
    public OKButton MyOKButton;
    public CancelButton MyCancelButton;
}
