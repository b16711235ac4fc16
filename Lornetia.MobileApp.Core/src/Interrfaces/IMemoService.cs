/*
 * Declares memo access: a search that returns its memos wrapped in a SearchResultModel, fetching
 * one memo by its id, and marking a memo read, which answers with a bool.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface IMemoService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<MemoModel> GetById(string id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> MarkAsRead(string id);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<SearchResultModel<MemoModel[]>> Search(SearchModel search);
    }
}
