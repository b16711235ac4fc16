using NorneVex.Controls;
using NorneVex.Helpers;
using System.Collections.ObjectModel;

namespace NorneVex.Models;

public class RequestItemModel : BindableObjectBase
{
    private ElementFlowDirection _flow;
    /// <summary>
    /// Flow is stored with no change notification.
    /// </summary>
    public ElementFlowDirection Flow { get => _flow; set => _flow = value; }
    public string Label { get; set;  }
    public string Text { get; set; }
    public bool IsLastItem { get; set; }

    public RequestItemModel()
    {
    }

    /// <summary>
    /// isLast defaults to false, so the caller must flag the final row.
    /// </summary>
    public RequestItemModel(string label, string text, bool isLast = false)
    {
        Label = label;
        Text = text;
        IsLastItem = isLast;
    }

    /// <summary>
    /// One row per field of a request, decision, violation or memo, in the order the server sent
    /// them; the last row is flagged.
    /// </summary>
    public static ObservableCollection<RequestItemModel> From(IDictionary<string, string> items)
    {
        items ??= new Dictionary<string, string>();
        return [.. items.Select((item, i) => new RequestItemModel(item.Key, item.Value, i == items.Count - 1))];
    }
}
