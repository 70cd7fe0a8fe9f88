// Stand-in for the Android device: the Java classes that the plugins reach through the Java bridge,
// found by the last part of their Java names. Settings: ANDROID_PACKAGE_NAME names the game's package,
// ANDROID_PACKAGE_CERTS lists the files of its signing certificates (separated as in PATH).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace UnityEngine.AndroidDevice
{
    /// <summary>com.unity3d.player.UnityPlayer</summary>
    public static class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    /// <summary>The game's activity.</summary>
    public class Activity
    {
        public string getPackageName()
        {
            return Environment.GetEnvironmentVariable("ANDROID_PACKAGE_NAME") ?? "com.example.game";
        }

        public PackageManager getPackageManager()
        {
            return new PackageManager();
        }

        /// <summary>
        /// Runs the action at once on the calling thread, unlike Android, which queues it on the UI
        /// thread unless called from there.
        /// </summary>
        public void runOnUiThread(AndroidJavaRunnable action)
        {
            action();
        }

        public void NativeCrash()
        {
            Environment.FailFast("NativeCrash: the game crashed in native code");
        }
    }

    public class PackageManager
    {
        const int GetSignatures = 64;

        /// <summary>
        /// packageName is ignored here; Android throws NameNotFoundException for an unknown
        /// package.
        /// </summary>
        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            PackageInfo info = new PackageInfo();
            if ((flags & GetSignatures) != 0)
            {
                string certs = Environment.GetEnvironmentVariable("ANDROID_PACKAGE_CERTS") ?? "";
                info.signatures = certs.Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries)
                    .Select(path => new Signature(File.ReadAllBytes(path))).ToArray();
            }
            return info;
        }
    }

    public class PackageInfo
    {
        public Signature[] signatures;
    }

    public class Signature
    {
        readonly byte[] bytes;

        public Signature(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] toByteArray()
        {
            return bytes;
        }
    }

    /// <summary>java.security.MessageDigest, handed on to .NET's hashes.</summary>
    public class MessageDigest
    {
        IncrementalHash hash;

        public static MessageDigest getInstance(string algorithm, string provider)
        {
            // The provider is ignored here; Java searches only that named provider.
            return new MessageDigest { hash = IncrementalHash.CreateHash(new HashAlgorithmName(algorithm.Replace("-", ""))) };
        }

        public void update(byte[] input)
        {
            hash.AppendData(input);
        }

        public byte[] digest()
        {
            return hash.GetHashAndReset();
        }
    }

    /// <summary>
    /// android.app.AlertDialog: the dialog shows on the console and the user answers on standard input.
    /// </summary>
    public class AlertDialog
    {
        public class Builder
        {
            string message, positiveText, negativeText;
            AndroidJavaProxy positiveListener, negativeListener, cancelListener;
            /// <summary>
            /// Starts false here, whereas an Android builder makes dialogs cancelable unless
            /// setCancelable(false) is called.
            /// </summary>
            bool cancelable;

            public Builder(Activity activity)
            {
            }

            public Builder setMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder setCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder setPositiveButton(string text, AndroidJavaProxy listener)
            {
                positiveText = text;
                positiveListener = listener;
                return this;
            }

            public Builder setNegativeButton(string text, AndroidJavaProxy listener)
            {
                negativeText = text;
                negativeListener = listener;
                return this;
            }

            public Builder setOnCancelListener(AndroidJavaProxy listener)
            {
                cancelListener = listener;
                return this;
            }

            /// <summary>
            /// The button's number or text clicks it; the end of input dismisses the dialog as the back button does.
            /// </summary>
            public AlertDialog show()
            {
                AlertDialog dialog = new AlertDialog();
                Console.WriteLine("{0}\n1) {1}   2) {2}", message, positiveText, negativeText);
                string answer;
                // Blocks until a line names a button or input ends; Android's show returns at once
                // and calls the listeners later.
                while ((answer = Console.ReadLine()) != null)
                {
                    if (answer == "1" || answer == positiveText)
                    {
                        positiveListener.Invoke("onClick", new object[] { AndroidJavaObject.Wrap(dialog), -1 });
                        break;
                    }
                    if (answer == "2" || answer == negativeText)
                    {
                        negativeListener.Invoke("onClick", new object[] { AndroidJavaObject.Wrap(dialog), -2 });
                        break;
                    }
                }
                if (answer == null && cancelable && cancelListener != null)
                    cancelListener.Invoke("onCancel", new object[] { AndroidJavaObject.Wrap(dialog) });
                return dialog;
            }
        }
    }
}
