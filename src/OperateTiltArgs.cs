/*
 * Event payload carrying a single float Value for a tilt operation.
 */
using UnityEngine;

public class OperateTiltArgs : NotifyArgs
{
    public float Value;
}
