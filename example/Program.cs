// The game's part: creates the plugins, calls each job once and prints what comes back.
// With the argument "crash" it ends by crashing the app.
using System;
using Leaderboards;
using Plugins;
using Plugins.Utils;
using UnityAds;

// The Windows and Android alerts read their answers from standard input in turn; once input ends,
// the Android dialog is dismissed and its callback gets Cancel (1).
INativeAlert alert = new NativeAlertWin();
alert.ShowAlert("Windows alert: save the game?", "Yes", "No", i => Console.WriteLine("Windows alert answered {0}", i), false);
alert = new NativeAlertAndroid();
alert.ShowAlert("Android alert: rate the game?", "Rate", "Later", i => Console.WriteLine("Android alert answered {0}", i), false);
alert = new NativeAlertDummy();
alert.ShowAlert("Dummy alert", "OK", "Cancel", i => Console.WriteLine("Dummy alert answered {0}", i), false);

// Index 1 signs in as G:8338346968 with alias AliasStub2, as the tests show.
GameCenterStub gameCenter = new GameCenterStub { StubPlayerIndex = 1 };
gameCenter.AuthenticationChanged += () => Console.WriteLine("Game Center authenticated: {0}", gameCenter.IsAuthenticated);
gameCenter.IdentityVerificationSignatureGeneratedIos += (ok, url, signature, salt, timestamp) =>
    Console.WriteLine("Identity signature {0}: {1} salt {2} at {3}", ok, url, salt, timestamp);
// The completion callback has run by the time AuthenticateWithUI returns, so the signature below
// is for a signed-in player.
gameCenter.AuthenticateWithUI(() => Console.WriteLine("Player {0} {1} {2}", gameCenter.LocalPlayerId, gameCenter.LocalPlayerAlias, gameCenter.LocalPlayerDisplayName));
gameCenter.GenerateIdentityVerificationSignature();
// Logout raises AuthenticationChanged again, printing False, and forgets the login.
gameCenter.Logout();

// The delegate decides where ad callbacks run; running each one at once prints every ad event
// during the call that caused it.
IUnityAds ads = new UnityAdsAndroid(action => action());
ads.AdReady += p => Console.WriteLine("Ad ready: {0}", p);
ads.AdStarted += p => Console.WriteLine("Ad started: {0}", p);
ads.AdClicked += p => Console.WriteLine("Ad clicked: {0}", p);
ads.AdFinished += (p, completed) => Console.WriteLine("Ad finished: {0} completed {1}", p, completed);
if (ads.IsSupported)
{
    ads.Initialize("1234567", true);
    if (ads.IsReady("rewardedVideo"))
        ads.ShowAd("rewardedVideo");
}

// Without ANDROID_PACKAGE_CERTS the package has no signatures, so this prints False.
Console.WriteLine("Package signature valid: {0}", AndroidSignChecker.CheckPackageSign());

IntPtr native = StringUtils.AllocNativeUtf8FromString("Grüße, 世界");
Console.WriteLine("UTF-8 round trip: {0}", StringUtils.GetStringFromNativeUtf8(native));
// The caller owns the UTF-8 buffer and frees it once it has been read.
System.Runtime.InteropServices.Marshal.FreeHGlobal(native);

IOSLogger.Log("IDFA: " + (IOSAdSupport.IDFA ?? "none"));
Console.WriteLine("Receipt: {0}, inactive: {1}, screen {2}x{3}", IOSNSBundle.GetBase64EncodedAppStoreReceipt() ?? "none",
    IOSUIApplication.Instance.IsApplicationStateInactive(), IOSUIScreen.GetWidth(), IOSUIScreen.GetHeight());

// Crash ends the process abnormally, so it stays last.
if (args.Length > 0 && args[0] == "crash")
    new NativeCrashAndroid().Crash();
