namespace NorneVex.Models;

public class EssServiceItem
{
    public string Label { get; set; }

    /// <summary>
    /// The key of the service's name; the manager's catalogue sorts by it.
    /// </summary>
    public string ResKey { get; set; }

    public string Icon { get; set; }

    public string Url { get; set; }

    public int Order { get; set;  }

    public bool IsEnabled { get; set; }

    /// <summary>
    /// A request is dynamic only when DynamicRequestTypeId holds non-whitespace text.
    /// </summary>
    public bool IsDynamicRequest => !string.IsNullOrWhiteSpace(DynamicRequestTypeId);

    public string DynamicRequestTypeId { get; set; }

    public string IconFont { get; set;  }

    /// <summary>
    /// Whether the manager's catalogue lists the service: it is enabled and has a form to file it with.
    /// </summary>
    public bool HitsCondation() => IsEnabled && Url != null;
}
