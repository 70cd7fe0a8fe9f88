/*
 * Abstract base for the Game Center platforms. Subclasses supply the player's id, names and
 * sign-in state, along with the sign-in, logout and signature calls. They report results through
 * two events, and because C# lets only the declaring class invoke an event, they raise those
 * events through the protected Raise methods.
 */
using System;

namespace Leaderboards {
    /// <summary>
    /// Base of the Game Center platforms: the local player, sign-in and the identity signature.
    /// </summary>
    public abstract class IGameCenter : IDisposable {

        public event Action AuthenticationChanged;

        /// <summary>
        /// success, public key URL, signature, salt, timestamp
        /// </summary>
        public event Action<bool, string, string, string, ulong> IdentityVerificationSignatureGeneratedIos;

        public abstract void Dispose();
        public abstract string LocalPlayerId { get; }
        public abstract string LocalPlayerDisplayName { get; }
        public abstract string LocalPlayerAlias { get; }
        public abstract bool HasLoginView { get; }
        public abstract bool IsAuthenticated { get; }
        public abstract void AuthenticateWithoutUI();
        public abstract void AuthenticateWithUI(Action onCompleted);
        public abstract void Logout();
        public abstract void GenerateIdentityVerificationSignature();

        protected void RaiseAuthenticationChanged()
        {
            // A null delegate means no handler is subscribed, and calling it would throw
            // NullReferenceException.
            if (AuthenticationChanged != null)
                AuthenticationChanged();
        }

        protected void RaiseIdentityVerificationSignatureGeneratedIos(bool success, string publicKeyUrl, string signature, string salt, ulong timestamp)
        {
            if (IdentityVerificationSignatureGeneratedIos != null)
                IdentityVerificationSignatureGeneratedIos(success, publicKeyUrl, signature, salt, timestamp);
        }
    }
}
