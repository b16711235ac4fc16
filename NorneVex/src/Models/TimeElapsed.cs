/*
 * Holds a span of time split into years, months, days and smaller parts. Each part has a private
 * setter, so only the struct itself can assign it, and TotalMonths can be set only in a
 * constructor.
 */
namespace NorneVex.Models;

public struct TimeElapsed
{
    private enum Phase { Years, Months, Days, Done }

    public int Years { get; private set; }
    public int Months { get; private set; }
    public int Days { get; private set; }
    public int Hours { get; private set; }
    public int Minutes { get; private set; }
    public int Seconds { get; private set; }
    public int Milliseconds { get; private set; }
    public int TotalMonths { get; }

    public TimeElapsed(DateTime startDate)
    {
    }

    public TimeElapsed(DateTime startDate, DateTime endDate)
    {
    }
}
