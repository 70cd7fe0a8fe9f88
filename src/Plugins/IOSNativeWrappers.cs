/*
 * Exposes iOS native features through managed wrappers: the store receipt, the app badge, local
 * notifications, URLs, app state and screen size. Each wrapper has a matching private extern
 * import. The wrapper bodies return fixed values or do nothing, and make no native call.
 * IOSNSBundle and IOSUIScreen are static, while IOSUIApplication is reached through one shared
 * instance. The classes share no state and need no call order.
 */
namespace Plugins
{
	using System.Runtime.InteropServices;
	using UnityEngine;

	public static class IOSNSBundle
	{
		/// <summary>
		/// The "__Internal" library name makes Unity bind these entry points to native code linked
		/// into the iOS app itself rather than to a separate library.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "IOSNSBundle_GetBase64EncodedAppStoreReceipt")]
		static extern System.IntPtr IOSNSBundle_GetBase64EncodedAppStoreReceipt();

		/// <summary>
		/// Always returns null, so callers must handle a missing receipt.
		/// </summary>
		public static string GetBase64EncodedAppStoreReceipt() {
			return null;
		}
	}

	public class IOSUIApplication
	{
		[DllImport("__Internal", EntryPoint = "IOSUIApplication_SetApplicationIconBadgeNumber")]
		static extern void IOSUIApplication_SetApplicationIconBadgeNumber(int applicationIconBadgeNumber);

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_CancelAllLocalNotifications")]
		static extern void IOSUIApplication_CancelAllLocalNotifications();

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_ScheduleLocalNotification")]
		static extern void IOSUIApplication_ScheduleLocalNotification(System.IntPtr userInfoJson, System.IntPtr alertBody, float afterSeconds, int applicationIconBadgeNumber);

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_PrintLocalNotifications")]
		static extern void IOSUIApplication_PrintLocalNotifications();

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_IsApplicationStateInactive")]
		static extern bool IOSUIApplication_IsApplicationStateInactive();

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_CanOpenUrl")]
		static extern bool IOSUIApplication_CanOpenUrl(System.IntPtr url);

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_OpenUrl")]
		static extern void IOSUIApplication_OpenUrl(System.IntPtr url);

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_CancelLocalNotification")]
		static extern void IOSUIApplication_CancelLocalNotification(System.IntPtr userInfoKey, System.IntPtr userInfoValue);

		[DllImport("__Internal", EntryPoint = "IOSUIApplication_GetActiveLocalNotificationsUserInfoValues")]
		static extern System.IntPtr IOSUIApplication_GetActiveLocalNotificationsUserInfoValues(System.IntPtr userInfoKey);

		/// <summary>
		/// Created eagerly by the static initializer, so Instance never returns null, and the
		/// private constructor keeps this the only instance.
		/// </summary>
		static IOSUIApplication instance = new IOSUIApplication();

		private IOSUIApplication()
		{
		}

		public static IOSUIApplication Instance
		{
			get
			{
				return instance;
			}
		}

		public void SetApplicationIconBadgeNumber(int applicationIconBadgeNumber)
		{
		}

		public void CancelAllLocalNotifications()
		{
		}

		public void ScheduleLocalNotification(string userInfoJson, string alertBody, float afterSeconds, int applicationIconBadgeNumber = 0)
		{
		}

		public void PrintLocalNotifications()
		{

		}

		/// <summary>
		/// Always false, so the app is never reported as inactive.
		/// </summary>
		public bool IsApplicationStateInactive()
		{
			return false;
		}

		public bool CanOpenUrl(string url)
		{
			return false;
		}

		public void OpenUrl(string url)
		{
		}

		public void CancelLocalNotification(string userInfoKey, string userInfoValue)
		{
		}

		public string GetActiveLocalNotificationsUserInfoValues(string userInfoKey)
		{
			// Returns the text of an empty JSON array, so a caller that parses it finds no values
			// instead of a null string.
			return "[]";
		}
	}

	public static class IOSUIScreen
	{
		[DllImport("__Internal", EntryPoint = "IOSUIScreen_GetWidth")]
		static extern int IOSUIScreen_GetWidth();

		[DllImport("__Internal", EntryPoint = "IOSUIScreen_GetHeight")]
		static extern int IOSUIScreen_GetHeight();


		/// <summary>
		/// Both branches read Unity's Screen.width, so the editor and the device give the same
		/// pixel width and the native width import is not consulted.
		/// </summary>
		public static int GetWidth()
		{
			if (Application.isEditor)
			{
				return Screen.width;
			}
			else
			{
				return Screen.width;
			}
		}

		public static int GetHeight()
		{
			if (Application.isEditor)
			{
				return Screen.height;
			}
			else
			{
				return Screen.height;
			}
		}
	} // class IOSUIScreen

} // namespace Plugins
