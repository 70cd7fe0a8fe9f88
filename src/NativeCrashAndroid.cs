/*
 * Asks the current Unity Android activity to run its NativeCrash method through JNI, disposing the
 * class and activity references afterwards.
 */
using UnityEngine;

public class NativeCrashAndroid : INativeCrash
{
	public NativeCrashAndroid() { }

	public void Crash()
	{
		using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("NativeCrash");
			}
		}
	}
}
