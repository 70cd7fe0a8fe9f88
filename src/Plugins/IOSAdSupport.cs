using System;
using System.Runtime.InteropServices;

namespace Plugins
{
    public static class IOSAdSupport
    {
        [DllImport("__Internal")]
        private static extern IntPtr IOSGetIDFA();

        static string idfa = null;
        public static string IDFA
        {
            get
            {
                if (idfa == null)
                {
                    idfa = GetIDFA();
                }
                return idfa;
            }
        }

        static string GetIDFA()
        {
#if UNITY_IOS
            return Marshal.PtrToStringAnsi(IOSGetIDFA());
#else
            return null;
#endif
        }
    }
}
