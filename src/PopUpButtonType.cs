/// <summary>
/// The button indices that NativeAlertCallbackButtonClicked receives.
/// </summary>
public static class PopUpButtonType
{
    public const int Ok = 0;
    public const int Cancel = 1;
}
