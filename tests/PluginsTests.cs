using System;
using System.Runtime.InteropServices;
using System.Text;
using Plugins;
using Plugins.Utils;
using UnityEngine;
using Xunit;

public class PluginsTests
{
    [Fact]
    public void Utf8RoundTripIsNulTerminated()
    {
        string text = "Grüße, 世界";
        IntPtr native = StringUtils.AllocNativeUtf8FromString(text);
        // One byte beyond the encoded text reads the NUL terminator; for this text that is 15
        // bytes plus 1.
        byte[] bytes = new byte[Encoding.UTF8.GetByteCount(text) + 1];
        Marshal.Copy(native, bytes, 0, bytes.Length);
        Assert.Equal(Encoding.UTF8.GetBytes(text + "\0"), bytes);
        Assert.Equal(text, StringUtils.GetStringFromNativeUtf8(native));
        Marshal.FreeHGlobal(native);
    }

    [Fact]
    public void ZeroPointerGivesNullAndEmptyStringGivesEmpty()
    {
        // A zero pointer gives null, whereas an empty string's buffer reads back as empty.
        Assert.Null(StringUtils.GetStringFromNativeUtf8(IntPtr.Zero));
        IntPtr native = StringUtils.AllocNativeUtf8FromString("");
        Assert.Equal("", StringUtils.GetStringFromNativeUtf8(native));
        Marshal.FreeHGlobal(native);
    }

    [Fact]
    public void IDFAIsNullOffIOSAndLogWritesThroughDebugLog()
    {
        Assert.Null(IOSAdSupport.IDFA);
        var output = AlertTests.UseConsole("");
        IOSLogger.Log("logged");
        Assert.Equal("logged" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void ScreenSizeComesFromScreen()
    {
        // Screen's fields are static, so this change outlasts the test; the assembly attribute
        // makes the tests run one at a time.
        Screen.width = 800;
        Screen.height = 600;
        Assert.Equal(800, IOSUIScreen.GetWidth());
        Assert.Equal(600, IOSUIScreen.GetHeight());
    }
}
