/*
 * Simulates a game-service login for testing by choosing one of two hardcoded player records and
 * remembering that choice in a small text file under Unity's persistent data path.
 * AuthenticateWithUI writes StubPlayerIndex to the file and selects the matching record.
 * AuthenticateWithoutUI restores the record from the file when it exists, so a login survives
 * restarts. Logout deletes the file and clears the player. Each change of the current player
 * raises the authentication-changed event.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Leaderboards {
    /// <summary>
    /// Stub implementation of IGameCenter used for testing
    /// </summary>
    public class GameCenterStub : IGameCenter {

        /// <summary>
        /// The file holds only the decimal index of the selected player record.
        /// </summary>
        const string FileName = "gc_logged_in.txt";
        /// <summary>
        /// Null means logged out; IsAuthenticated and the three player getters all depend on it.
        /// </summary>
        PlayerData currentPlayer;

        // GC_TEST
        List<PlayerData> players = new List<PlayerData>();

        /// <summary>
        /// The list order matters, because StubPlayerIndex 0 and 1 select these records by
        /// position.
        /// </summary>
        public GameCenterStub()
        {
            // GC_TEST: Some hardcoded values for testing
            players.Add(new PlayerData("G:1773980819", "AliasStub1", "DisplayNameStub1", "o/QQde1SwkDaGhZNXYwloxj89lZuLSVYjsFKF0pjii1HrGw9vpzLjOPnz2PlhDZO8no6djU1VO2Wgxwp2l6+ZiKlP7MaTz8aPsL3bupL6Ds6F+aDHA7su4oGAWQMqY4XeD03vj2I1OLF9h/idNFcLORexeVeDOF3d0+h7OgiebbfNRkERxAhsLSKa5UP7Y02tZWDU92b5Bjm0hPX2L37ZChOgevMOBOwCLDBvlVAyDFI9a1GpUm9fSaXF6Se3B7J75gza9oo1bW6NJjDJG7kwqaTfGwuIinToOOn7Xyj3aYwGWHEgl2dJAx26Max/UG7B3Dge6a4E7++yOjrL1RK0A==", "GkQEkw==", 1492183705916));
            players.Add(new PlayerData("G:8338346968", "AliasStub2", "DisplayNameStub2", "Crutm0gdT2t3pr7p1ZvgptCe6dQhfbW0mWg644PRLPXf1VQ1pQ08GCb/LiuhIj6xx8RCkOeFvxQQ0myP5AQb4LxOwEoqr6ZfNtgDTH1cDZF/0UavgDVbGy2IZFJtu/9/YZ2BoL6c+IZzxh3tAQtR4rPj4ZbkoZlNZ5ndpyV/Qj/JVo4a92xFu2tC+uuxxlRZKYgXgb9qbtl8FlGt84Js2dWH9KOoRPdI/f48I97wiULPSeVWDJtRoMlAvPI5r5+/DFSRHJQ1XogUdUp4o/it/+NwZXfIwBwFKavRjF27wUx12Tpo6rK/SbKzlzccKlV97mGkQ4KSjNB+7ayXHEcNUQ==", "Uy4sPg==", 1492185244892));
        }

        public override void Dispose()
        {
            // Do nothing
        }

        #region IGameCenter implementation

        public override string LocalPlayerId
        {
            get { return (IsAuthenticated ? currentPlayer.LocalPlayerId : string.Empty); }
        }

        public override string LocalPlayerDisplayName
        {
            get { return (IsAuthenticated ? currentPlayer.LocalPlayerDisplayName : string.Empty); }
        }

        public override string LocalPlayerAlias
        {
            get { return (IsAuthenticated ? currentPlayer.LocalPlayerAlias : string.Empty); }
        }

        public override bool HasLoginView
        {
            get { return false; }
        }

        public override bool IsAuthenticated
        {
            get { return (currentPlayer != null); }
        }

        /// <summary>
        /// GC_TEST
        /// </summary>
        public int StubPlayerIndex { get; set; }

        public override void AuthenticateWithoutUI()
        {
			// Returning early keeps an existing login in place and raises no event.
			if (IsAuthenticated)
			{
				return;
			}

			string storagePath = Path.Combine(UnityEngine.Application.persistentDataPath, FileName);
			if (File.Exists(storagePath))
			{
				// GC_TEST
                StubPlayerIndex = int.Parse(File.ReadAllText(storagePath));
                // The file text must parse with int.Parse and be 0 or 1 for this list, so a file
                // containing "1" selects the second record.
                currentPlayer = players[StubPlayerIndex];
				RaiseAuthenticationChanged();
			}
        }

        public override void AuthenticateWithUI(Action onCompleted)
        {
            // A saved login takes priority over a newly set StubPlayerIndex, and onCompleted runs
            // exactly once on either branch.
            AuthenticateWithoutUI();

            if (IsAuthenticated)
            {
                onCompleted();
            }
            else
            {
                // The index is saved before the player is selected. For example, StubPlayerIndex 1
                // writes "1", and a later AuthenticateWithoutUI restores the second record.
                string storagePath = Path.Combine(UnityEngine.Application.persistentDataPath, FileName);
                // GC_TEST
                File.WriteAllText(storagePath, StubPlayerIndex.ToString());

                currentPlayer = players[StubPlayerIndex];

                RaiseAuthenticationChanged();
                onCompleted();
            }
        }

        public override void Logout()
        {
			// When no one is logged in, this does nothing, even if the file is still present.
			if (IsAuthenticated)
			{
				string storagePath = Path.Combine(UnityEngine.Application.persistentDataPath, FileName);
				if (File.Exists(storagePath))
				{
					File.Delete(storagePath);
				}

				currentPlayer = null;
				RaiseAuthenticationChanged();
			}
        }

        // GC_IOS
        public override void GenerateIdentityVerificationSignature()
        {
            // This needs an authenticated player because it reads currentPlayer's fields, and it
            // always reports success with that record's stored signature, salt and timestamp.
            RaiseIdentityVerificationSignatureGeneratedIos(true, "https://static.gc.apple.com/public-key/gc-prod-3.cer", currentPlayer.Signature, currentPlayer.Salt, currentPlayer.Timestamp);
        }
        // GC_IOS

        #endregion

        // GC_TEST
        class PlayerData
        {
            /// <summary>
            /// Holds one fake identity together with its stored identity-verification values.
            /// </summary>
            public PlayerData(string localPlayerId, string localPlayerAlias, string localPlayerDisplayName, string signature, string salt, ulong timestamp)
            {
                LocalPlayerId = localPlayerId;
                LocalPlayerAlias = localPlayerAlias;
                LocalPlayerDisplayName = localPlayerDisplayName;
                Signature = signature;
                Salt = salt;
                Timestamp = timestamp;
            }

            public string LocalPlayerId { get; set; }
            public string LocalPlayerAlias { get; set; }
            public string LocalPlayerDisplayName { get; set; }
            public string Signature { get; set; }
            public string Salt { get; set; }
            public ulong Timestamp { get; set; }
        }
    }
}
