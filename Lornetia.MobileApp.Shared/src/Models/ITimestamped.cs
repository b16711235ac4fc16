using System;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// A request filed for a moment (its date and time of day), in UTC.
    /// </summary>
    public interface ITimestamped
    {
        DateTime Timestamp { get; set; }
    }
}
