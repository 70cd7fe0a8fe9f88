/*
 * Writes log messages through Unity's Debug.Log; Log does nothing more than forward its message
 * there.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Plugins
{
    public static class IOSLogger
    {
        [DllImport("__Internal")]
        private static extern void IOSNSLog(IntPtr message);

        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }

}
