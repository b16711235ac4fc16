/*
 * Exposes one en-US CultureInfo, created once and shared by all callers.
 */
using System.Globalization;

namespace Lornetia.MobileApp.Core.Extensions
{
    public static class DateTimeExtensions
    {
        public static CultureInfo ENGLISH_CULTURE = new CultureInfo("en-US");
    }
}
