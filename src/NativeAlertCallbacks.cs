/// <summary>
/// Receives the index of the alert button the user pressed.
/// </summary>
public delegate void NativeAlertCallbackButtonClicked(int buttonIndex);
