/// <summary>
/// Contract for showing a native two-button alert that reports the chosen button through a
/// callback.
/// </summary>
public interface INativeAlert
{
    void ShowAlert(string message, string positiveButtonText, string negativeButtonText, NativeAlertCallbackButtonClicked callback, bool highlightNegativeButton);
}
