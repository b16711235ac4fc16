/*
 * Holds a work shift's localized name, its start and end times and its required hours, all as
 * TimeSpan values.
 */
using System;
using System.Security;

namespace Lornetia.MobileApp.Shared.Models
{
    public class WorkShiftModel
    {
        #region Public Properties

        public LocaleString Name { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public TimeSpan RequiredHours { get; set; }

        #endregion
    }
}
