/*
 * Declares two request operations that both return a RequestModel: firing one from a trigger
 * model, and fetching one by its id together with a type string.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared.Models;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface IRequestService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<RequestModel> Fire(RequestTriggerModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<RequestModel> GetById(string id, string type);
    }
}
