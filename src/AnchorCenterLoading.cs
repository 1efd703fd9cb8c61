/*
 * Enlarges this object's scale once, and only on screens wider than a 0.665 width-to-height ratio;
 * 1080x1440 gives 0.085, which adds about 87 to x and 131 to y.
 */
using UnityEngine;

public class AnchorCenterLoading : View
{
    void Start()
    {
        float newPhoneRadio = (float)Screen.width / (float)Screen.height;
        float differRadio = newPhoneRadio - 0.665f; 
        if (differRadio > 0)
        {
            Vector3 tempScale = transform.localScale;
            tempScale.x += differRadio * 1024;
            tempScale.y += differRadio * 1539.76f;
            transform.localScale = tempScale;
        }
    }
}
