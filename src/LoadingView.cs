/*
 * Holds references to a loading notice's text label and its loading indicator object.
 */
using UnityEngine;

public class LoadingView : View
{
    public UILabel WarmingText;
    public GameObject LoadingFlag;
}
