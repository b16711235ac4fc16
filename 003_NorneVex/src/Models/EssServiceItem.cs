namespace NorneVex.Models;

public class EssServiceItem
{
    public string Label { get; set; }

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
}
