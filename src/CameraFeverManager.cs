/*
 * Registers fever handlers and then hides itself. Fever enter shows the object and plays both
 * animations, while fever exit only plays the named exit clip on the first object and leaves it
 * visible.
 */
using UnityEngine;

public class CameraFeverManager : View
{
    public GameObject AnimLucas;
    public GameObject AnimText;
	// Use this for initialization
	void Start ()
	{
        RegistEventHandler();
        gameObject.SetActive(false);
	}

    void EventFeverEnterHandle(NotifyArgs e)
    {
        gameObject.SetActive(true);
        AnimLucas.animation.Play();
        AnimText.animation.Play();
    }

    

    void EventFeverExitHandle(NotifyArgs e)
    {
        AnimLucas.animation.Play("FeverExit_Lucas");
    }

    void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), EventFeverEnterHandle);
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
    }
}
