using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorneVex.Helpers;

/// <summary>
/// Provides a base implementation of INotifyPropertyChanged, enabling property change notification for bindable objects.
/// </summary>
/// <remarks>BindableObjectBase is suitable for use as a base class for view models and other objects that require property change notifications, such as those used in platforms that implement data binding. Derived classes can call OnPropertyChanged to notify subscribers when a property value changes.</remarks>
public class BindableObjectBase : INotifyPropertyChanged
{
    /// <summary>
    /// Observes when a property has been set to a new value.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Raises the PropertyChanged event to indicate that a property value has changed.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed. This parameter is optional; if not specified, the name of the
    /// calling property is used.</param>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
    {
        // When no name is passed, CallerMemberName supplies the name of the calling property.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Stores the value and raises PropertyChanged; returns false, raising nothing, when the value is unchanged.
    /// </summary>
    protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        => SetProperty(ref field, value, propertyName);

}
