/*
 * Event payload carrying one text string for a tips popup.
 */
using UnityEngine;

public class UITipsPopArgs : NotifyArgs
{
    public string Text;
}
