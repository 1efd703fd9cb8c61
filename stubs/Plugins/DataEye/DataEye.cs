/*
 * Stand-in for the DC analytics SDK (DataEye) that SDKManager calls: each call is only logged,
 * no report leaves the machine.
 */
using UnityEngine;

/// <summary>How the SDK sends its reports; only the default is used.</summary>
public enum DCReportMode { DC_DEFAULT }

/// <summary>The SDK's session calls.</summary>
public class DCAgent
{
    public static void setReportMode(DCReportMode mode)
    {
        Debug.Log("DCAgent.setReportMode " + mode);
    }

    public static void onResume()
    {
        Debug.Log("DCAgent.onResume");
    }

    public static void onPause()
    {
        Debug.Log("DCAgent.onPause");
    }

    public static void onKillProcessOrExit()
    {
        Debug.Log("DCAgent.onKillProcessOrExit");
    }
}

/// <summary>The SDK's payment reports.</summary>
public class DCVirtualCurrency
{
    public static void onCharge(string orderId, double amount, string currency, string channel)
    {
        Debug.Log("DCVirtualCurrency.onCharge " + orderId + " " + amount + " " + currency + " " + channel);
    }

    public static void onChargeSuccess(string orderId)
    {
        Debug.Log("DCVirtualCurrency.onChargeSuccess " + orderId);
    }
}
