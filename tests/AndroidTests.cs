using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Plugins.Utils;
using UnityAds;
using Xunit;

public class UnityAdsTests
{
    /// <summary>
    /// Holds the actions that UnityAdsAndroid hands to its dispatch delegate, so events stay
    /// pending until RunMainThread runs them.
    /// </summary>
    readonly List<Action> mainThread = new List<Action>();
    readonly List<string> events = new List<string>();
    readonly IUnityAds ads;

    public UnityAdsTests()
    {
        ads = new UnityAdsAndroid(mainThread.Add);
        ads.AdReady += p => events.Add("ready " + p);
        ads.AdStarted += p => events.Add("started " + p);
        ads.AdClicked += p => events.Add("clicked " + p);
        ads.AdFinished += (p, completed) => events.Add("finished " + p + " " + completed);
        ads.Initialize("1234567", true);
    }

    List<string> RunMainThread()
    {
        mainThread.ForEach(action => action());
        mainThread.Clear();
        // Returns the shared events list itself, so a caller's Clear empties the record.
        return events;
    }

    [Fact]
    public void InitializeRaisesAdReadyOnTheMainThread()
    {
        Assert.True(ads.IsSupported);
        Assert.Empty(events);
        Assert.Equal(new[] { "ready video", "ready rewardedVideo" }, RunMainThread());
        Assert.True(ads.IsReady("rewardedVideo"));
    }

    [Theory]
    [InlineData("\n", "started video|finished video True")]
    [InlineData("s\n", "started video|finished video False")]
    [InlineData("c\n", "started video|clicked video|finished video True")]
    public void ShowAdRaisesTheViewersEvents(string input, string expected)
    {
        // Drains and forgets the two AdReady events that Initialize queued, so only ShowAd's
        // events are compared.
        RunMainThread().Clear();
        AlertTests.UseConsole(input);
        ads.ShowAd("video");
        Assert.Equal(expected, string.Join("|", RunMainThread()));
    }

    [Fact]
    public void UnknownPlacementIsNotReadyAndFinishesNothing()
    {
        RunMainThread().Clear();
        Assert.False(ads.IsReady("banner"));
        ads.ShowAd("banner");
        Assert.Empty(RunMainThread());
    }
}

public class AndroidSignCheckerTests
{
    [Fact]
    public void PackageSignedWithAnotherCertificateIsRefused()
    {
        using (RSA key = RSA.Create(2048))
        {
            CertificateRequest request = new CertificateRequest("CN=Test", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            string path = Path.GetTempFileName();
            // A fresh self-signed certificate cannot match the signature the checker expects.
            File.WriteAllBytes(path, request.CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1)).Export(X509ContentType.Cert));
            Environment.SetEnvironmentVariable("ANDROID_PACKAGE_CERTS", path);
        }
        Assert.False(AndroidSignChecker.CheckPackageSign());
    }

    [Fact]
    public void PackageWithNoSignatureIsRefused()
    {
        Environment.SetEnvironmentVariable("ANDROID_PACKAGE_CERTS", null);
        Assert.False(AndroidSignChecker.CheckPackageSign());
    }
}

public class NativeCrashAndroidTests
{
    [Fact]
    public void CrashEndsTheAppAbnormally()
    {
        // Crash ends the whole process, so it runs in the example app rather than in the test
        // host.
        var run = AlertTests.RunExample("", "crash");
        Assert.NotEqual(0, run.ExitCode);
        Assert.Contains("NativeCrash: the game crashed in native code", run.Error);
    }
}
