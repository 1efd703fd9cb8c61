/*
 * Event payload pairing an integer type with a message string for SNS events.
 */
using UnityEngine;

public class SNSArgs : NotifyArgs
{
    public int type;
    public string msg;
}
