using NorneVex.Controls;
using System.Runtime.CompilerServices;
using NorneVex.Helpers;

namespace NorneVex.Wrappers;

/// <summary>
/// Model is fixed at construction for outside callers; only subclasses may replace it, and
/// replacing it raises no change notification.
/// </summary>
public class WrapperBase<TModel> : BindableObjectBase
{
    private TModel model;
    private ElementFlowDirection _flowDirection;
    public ElementFlowDirection FlowDirection { get => _flowDirection; set => SetProperty(ref _flowDirection, value); }

    /// <summary>
    /// Opens this item's details page; the list hands it to each item.
    /// </summary>
    public System.Windows.Input.ICommand NotifyDetailsPageCommand { get; set; }

    public TModel Model { get => model; protected set => model = value; }

    /// <summary>
    /// The wrapped model under the name the assign forms give it (Model).
    /// </summary>
    public TModel Entity => Model;

    /// <summary>
    /// Values of the wrapper's own properties, by name.
    /// </summary>
    private readonly Dictionary<string, object> _values = new();

    public WrapperBase(TModel model)
    {
        Model = model;
    }

    /// <summary>
    /// Subclasses can override this to raise notifications for each wrapped property when the model
    /// changes.
    /// </summary>
    protected void SetProperty<T>(T value, [CallerMemberName] string propertyName = "")
    {
        _values[propertyName] = value;
        OnPropertyChanged(propertyName);
    }

    protected virtual void RaiseOnAllPropertiesChanged()
    {
        OnPropertyChanged(string.Empty);
    }

    /// <summary>
    /// The view reads the item's status (and its other properties) again.
    /// </summary>
    public void RefreshStatus() => RaiseOnAllPropertiesChanged();
}
