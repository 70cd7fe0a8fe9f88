/*
 * Logs the alert texts and invokes the callback with Ok immediately, so callers continue without
 * any dialog being shown.
 */
using UnityEngine;

public class NativeAlertDummy : INativeAlert
{
    void INativeAlert.ShowAlert(string message, string positiveButtonText, string negativeButtonText, NativeAlertCallbackButtonClicked callback, bool highlightNegativeButton)
    {
        Debug.Log(string.Format("NativeAlertDummy.ShowAlert {0} {1} {2}", message, positiveButtonText, negativeButtonText));
        callback(PopUpButtonType.Ok);
    }
}
