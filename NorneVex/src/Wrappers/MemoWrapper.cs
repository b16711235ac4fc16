/*
 * Wraps a memo and builds its item list once, in the constructor, from the model's items.
 */
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

public class MemoWrapper : WrapperBase<MemoModel>
{
    public MemoWrapper(MemoModel model) : base(model) => Items = RequestItemModel.From(model.Items);

    public ObservableCollection<RequestItemModel> Items { get; }
}
