/*
 * Converts between managed strings and null-terminated UTF-8 buffers in unmanaged memory for
 * native interop.
 */
using UnityEngine;
using System.Text;
using System.Runtime.InteropServices;
using System;

namespace Plugins.Utils
{
    public static class StringUtils
    {
        public static IntPtr AllocNativeUtf8FromString(string managedString)
        {
            int len = Encoding.UTF8.GetByteCount(managedString);
            // One extra byte for the terminator; for example "héllo" encodes to 6 bytes, so the
            // buffer holds 7.
            byte[] buffer = new byte[len + 1]; // C null terminator 
            int nb = Encoding.UTF8.GetBytes(managedString, 0, managedString.Length, buffer, 0);
            if (nb != len)
            {
                UnityEngine.Debug.LogError(string.Format("AllocNativeUtf8FromString, UTF8.GetBytes returned {0}, but expected {1}",
                    nb, len));
            }
            buffer[buffer.Length - 1] = 0;
            // The caller owns this memory and must release it with Marshal.FreeHGlobal.
            IntPtr nativeUtf8 = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, nativeUtf8, buffer.Length);
            return nativeUtf8;
        }

        public static string GetStringFromNativeUtf8(IntPtr nativeUtf8)
        {
            if (nativeUtf8 == IntPtr.Zero)
            {
                return null;
            }

            int len = 0;
            // Counts bytes, not characters, up to the first zero byte.
            while (Marshal.ReadByte(nativeUtf8, len) != 0)
                ++len;

            // A pointer to an immediate terminator gives an empty string, whereas IntPtr.Zero
            // above gives null.
            if (len == 0)
            {
                return string.Empty;
            }

            byte[] buffer = new byte[len];
            Marshal.Copy(nativeUtf8, buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer);
        }

    }
}
