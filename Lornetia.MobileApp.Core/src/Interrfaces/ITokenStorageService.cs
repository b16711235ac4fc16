/*
 * Declares asynchronous storage for a single TokenModel: SaveToken stores it, GetToken reads it
 * back, and ClearToken removes it.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface ITokenStorageService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task SaveToken(TokenModel token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TokenModel> GetToken();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ClearToken();
    }
}
