/*
 * Declares the holder of the session's token: its raw value, the user it belongs to, whether it is
 * valid, and whether that user is a manager. Load, Save and ClearToken manage the held token.
 * UpdateToken replaces it from a TokenModel. GetAccessTokenAsync, unless an implementation
 * overrides it, hands back Value as an already finished task.
 */
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface ITokenProvider
    {
        // Get token value
        string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        // Get current logged in user
        IPrincipal User
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ClearToken();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Load();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Save();

        /// <summary>
        /// The save flag defaults to true, so a caller must pass false explicitly to replace the
        /// token without saving it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task UpdateToken(TokenModel tokenModel, bool save = true);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsUserManager();

        /// <summary>
        /// The held token, as the services send it.
        /// </summary>
        Task<string> GetAccessTokenAsync() => Task.FromResult(Value);
    }
}
