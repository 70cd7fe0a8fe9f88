/*
 * Checks the running Android app's own signing certificate against an expected fingerprint.
 * CheckPackageSign asks PackageManager for the package's signatures, SHA-1 hashes the first
 * certificate with Java's MessageDigest, and compares the digest byte by byte with the 20-byte
 * array GetFingerPrint assembles from the constants. It returns true only on an exact match; no
 * signatures or any differing byte gives false.
 */
using UnityEngine;

namespace Plugins.Utils
{
	public class AndroidSignChecker
	{
		/// <summary>
		/// Value of Android's PackageManager.GET_SIGNATURES flag, needed so PackageInfo.signatures
		/// is filled in.
		/// </summary>
		private const int GetSignatures = 64;
		private const byte Part1 = 0x87;
		private const byte Part2 = 0xC8;
		private const byte Part9 = 0xD5;
		private const byte Part3 = 0x39;
		private const byte Part8 = 0xF6;
		private const byte Part11 = 0x6A;
		private const byte Part18 = 0x52;
		private const byte Part13 = 0x1B;
		private const byte Part14 = 0x5D;
		private const byte Part17 = 0x53;
		private const byte Part6 = 0xD4;
		private const byte Part7 = 0x70;
		private const byte Part4 = 0x44;
		private const byte Part5 = 0x89;
		private const byte Part19 = 0x95;
		private const byte Part12 = 0x9A;
		private const byte Part16 = 0xEA;
		private const byte Part10 = 0x6B;
		private const byte Part15 = 0xF8;
		private const byte Part20 = 0x14;


		public AndroidSignChecker() { }

		public static bool CheckPackageSign()
		{
			using (var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (var activity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using (var pm = activity.Call<AndroidJavaObject>("getPackageManager"))
					{
						using (var pkgInfo = pm.Call<AndroidJavaObject>("getPackageInfo", new object[]
						{
							activity.Call<string>("getPackageName"), GetSignatures
						}))
						{
							AndroidJavaObject[] signatures = pkgInfo.Get<AndroidJavaObject[]>("signatures");
							// An app reporting no signatures fails the check.
							if (signatures.Length < 1)
								return false;

							// Only the first certificate is hashed; any further signatures are
							// ignored.
							byte[] src = signatures[0].Call<byte[]>("toByteArray");

							bool result;
							using (var sha1cls = new AndroidJavaClass("java.security.MessageDigest"))
							{
								using (var sha1 = sha1cls.CallStatic<AndroidJavaObject>("getInstance", "SHA1", "BC")) //keep in mind that you must use BC (Bouncy Castle)
								{
									sha1.Call("update", src);

									byte[] hash = sha1.Call<byte[]>("digest");

									result = CompareBytes(hash, GetFingerPrint());
								}
							}

							// Each Java signature reference is released after hashing; the early
							// return above happens only when the array is empty, so nothing is
							// left undisposed there.
							foreach (var sig in signatures)
							{
								sig.Dispose();
							}

							return result;
						}
					}
				}
			}
		}

		private static byte[] GetFingerPrint()
		{
			// Twenty bytes, matching a SHA-1 digest length; each PartN constant is written to
			// index N-1, whatever the order of the assignments below.
			var result = new byte[20];

			result[0] = Part1;
			result[5] = Part6;   //212
			result[6] = Part7;   //112
			result[2] = Part3;   //57
			result[11] = Part12; //154
			result[3] = Part4;   //68
			result[7] = Part8;   //246
			result[10] = Part11;  //106
			result[1] = Part2;   //200
			result[4] = Part5;   //137
			result[13] = Part14;  //93
			result[8] = Part9;   //213
			result[17] = Part18;  //82
			result[9] = Part10;   //107
			result[16] = Part17;  //83
			result[14] = Part15;  //248
			result[15] = Part16;  //234
			result[12] = Part13;  //27
			result[18] = Part19;  //149
			result[19] = Part20;  //20

			return result;
		}

		private static bool CompareBytes(byte[] src, byte[] control)
		{
			// A length mismatch is logged as an error and fails before any byte is compared.
			if (src.Length != control.Length)
			{
				Debug.LogErrorFormat("Invalid length {0} != {1}", src.Length, control.Length);
				return false;
			}

			// Returns false at the first differing byte.
			for (int i = 0; i < src.Length; i++)
			{
				if (src[i] != control[i])
					return false;
			}

			return true;
		}
	}
}
