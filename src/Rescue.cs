/*
 * Forwards rescue and cancel clicks to the OK and cancel callbacks assigned to this view.
 */
using UnityEngine;

public class Rescue : View
{
    public UILabel Lable;
    public OKButton ok;
    public CancelButton cancel;
    

    void OnCanelButtonClick()
    {
        cancel.Invoke();
    }

    void OnRescueButtonClick()
    {
        ok.Invoke();
    }


}
