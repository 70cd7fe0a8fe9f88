/*
 * Builds an Android AlertDialog through JNI from the current Unity activity and shows it on the
 * Android UI thread. Both buttons and the cancel listener share one DialogOnClickHandler proxy,
 * which maps Android's button code to PopUpButtonType.Ok or Cancel and invokes the caller's
 * callback. That handler owns the activity and builder references and disposes them once a choice
 * or cancel arrives.
 */
using UnityEngine;

public class NativeAlertAndroid : INativeAlert
{
	/// <summary>
	/// Same values as Android's DialogInterface.BUTTON_POSITIVE and BUTTON_NEGATIVE, which arrive
	/// as the which argument of onClick.
	/// </summary>
	private const int Positive = -1;
	private const int Negative = -2;

	public NativeAlertAndroid() { }

	public void ShowAlert(string message,
		string positiveButtonText,
		string negativeButtonText,
		NativeAlertCallbackButtonClicked callback,
		bool highlightNegativeButton)
	{

		AndroidJavaObject activity;
		// Only the class handle is scoped here; the activity reference must outlive this method
		// and is disposed later in onClick.
		using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		}

		AndroidJavaObject builder = new AndroidJavaObject("android.app.AlertDialog$Builder", activity);

		// One handler instance serves the positive button, the negative button and, through
		// DialogOnCancelHandler, cancellation.
		DialogOnClickHandler cb = new DialogOnClickHandler(activity, builder, callback);

		builder.Call<AndroidJavaObject>("setMessage", message);
		builder.Call<AndroidJavaObject>("setCancelable", true);
		builder.Call<AndroidJavaObject>("setPositiveButton", positiveButtonText, cb);
		builder.Call<AndroidJavaObject>("setNegativeButton", negativeButtonText, cb);
		builder.Call<AndroidJavaObject>("setOnCancelListener", new DialogOnCancelHandler(cb));

		// The builder is configured on the calling thread, but show must run on the Android UI
		// thread.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		{
			builder.Call<AndroidJavaObject>("show");
		}));
	}

    private class DialogOnClickHandler : AndroidJavaProxy
    {
        private AndroidJavaObject activity;
        private AndroidJavaObject builder;
        private NativeAlertCallbackButtonClicked callback;
        public DialogOnClickHandler(AndroidJavaObject activity, AndroidJavaObject builder, NativeAlertCallbackButtonClicked callback)
            : base("android.content.DialogInterface$OnClickListener")
        {
            this.activity = activity;
            this.builder = builder;
            this.callback = callback;
        }

        public void onClick(AndroidJavaObject dialog, int which)
        {
            Debug.LogFormat("onClick. which={0}", which);
            // Any which other than Positive, including Negative from a cancel, reports Cancel.
            callback(which == Positive ? PopUpButtonType.Ok : PopUpButtonType.Cancel);

            // Dispose only when choice is made or the dialog is cancelled
            activity.Dispose();
            builder.Dispose();
        }
    }

    private class DialogOnCancelHandler : AndroidJavaProxy
    {
        private DialogOnClickHandler onClickHandler;
        public DialogOnCancelHandler(DialogOnClickHandler onClickHandler)
            : base("android.content.DialogInterface$OnCancelListener")
        {
            this.onClickHandler = onClickHandler;
        }

        public void onCancel(AndroidJavaObject dialog)
        {
            // Cancelling (back button or touching outside, since setCancelable is true) is
            // reported as a negative click.
            onClickHandler.onClick(dialog, Negative);
        }
    }
}
