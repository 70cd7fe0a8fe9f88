/*
 * Forwards each alert to the native NativeAlertWin library's NativeAlertShow, always with an empty
 * title, handing the callback delegate to native code to report the chosen button.
 */
using System;
using System.Runtime.InteropServices;

public class NativeAlertWin : INativeAlert
{
    [DllImport("NativeAlertWin")]
    private static extern void NativeAlertShow(string title, string message, string positiveButtonText, string negativeButtonText, NativeAlertCallbackButtonClicked cb);

    void INativeAlert.ShowAlert(string message, string positiveButtonText, string negativeButtonText, NativeAlertCallbackButtonClicked callback, bool highlightNegativeButton)
    {
        NativeAlertShow(System.String.Empty, message, positiveButtonText, negativeButtonText, callback);
    }
}
