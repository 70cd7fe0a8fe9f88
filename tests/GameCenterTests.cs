/*
 * Tests the Game Center stub. A sign-in with the UI is remembered, so a new instance can sign in
 * without it. Logout forgets that login and clears the player, and the identity signature reports
 * fixed data for the signed-in player.
 */
using System;
using System.IO;
using Leaderboards;
using Xunit;

public class GameCenterTests
{
    public GameCenterTests()
    {
        // Gives each test its own new data folder, so a login remembered by one test cannot reach
        // another.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
    }

    static GameCenterStub SignIn(int playerIndex)
    {
        GameCenterStub gameCenter = new GameCenterStub { StubPlayerIndex = playerIndex };
        gameCenter.AuthenticateWithUI(() => { });
        return gameCenter;
    }

    [Fact]
    public void SignInWithUIIsRememberedForSignInWithoutUI()
    {
        // Index 1 selects the second stub player, whose alias and display name end in 2.
        GameCenterStub gameCenter = new GameCenterStub { StubPlayerIndex = 1 };
        int changes = 0;
        bool completed = false;
        gameCenter.AuthenticationChanged += () => changes++;
        gameCenter.AuthenticateWithUI(() => completed = true);
        Assert.True(completed);
        Assert.Equal(1, changes);
        Assert.Equal("G:8338346968", gameCenter.LocalPlayerId);
        Assert.Equal("AliasStub2", gameCenter.LocalPlayerAlias);
        Assert.Equal("DisplayNameStub2", gameCenter.LocalPlayerDisplayName);

        // No index is set here; the player comes only from the remembered login.
        GameCenterStub next = new GameCenterStub();
        next.AuthenticationChanged += () => changes++;
        next.AuthenticateWithoutUI();
        Assert.True(next.IsAuthenticated);
        Assert.Equal(2, changes);
        Assert.Equal("G:8338346968", next.LocalPlayerId);
    }

    [Fact]
    public void LogoutForgetsTheLoginAndClearsThePlayer()
    {
        GameCenterStub gameCenter = SignIn(0);
        bool changed = false;
        gameCenter.AuthenticationChanged += () => changed = true;
        gameCenter.Logout();
        Assert.True(changed);
        Assert.False(gameCenter.IsAuthenticated);
        // After logout the player's fields are empty strings, not null.
        Assert.Equal("", gameCenter.LocalPlayerId);
        Assert.Equal("", gameCenter.LocalPlayerAlias);
        Assert.Equal("", gameCenter.LocalPlayerDisplayName);

        GameCenterStub next = new GameCenterStub();
        next.AuthenticateWithoutUI();
        Assert.False(next.IsAuthenticated);
    }

    [Fact]
    public void IdentitySignatureCarriesTheSignedInPlayersData()
    {
        GameCenterStub gameCenter = SignIn(1);
        string data = null;
        gameCenter.IdentityVerificationSignatureGeneratedIos += (success, url, signature, salt, timestamp) =>
            data = string.Join(" ", success, url, signature.Substring(0, 8), salt, timestamp);
        gameCenter.GenerateIdentityVerificationSignature();
        Assert.Equal("True https://static.gc.apple.com/public-key/gc-prod-3.cer Crutm0gd Uy4sPg== 1492185244892", data);
    }
}
