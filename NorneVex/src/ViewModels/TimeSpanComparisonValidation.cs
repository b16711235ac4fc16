namespace NorneVex.ViewModels;

public enum TimeSpanComparison
{
    Greater,
}

/// <summary>
/// A rule that compares a time with another one the view model holds, such as To with From.
/// </summary>
public class TimeSpanComparisonValidation(Func<TimeSpan?, TimeSpan?> other, TimeSpanComparison comparison, string message)
{
    public string Message => message;

    /// <summary>
    /// A missing time on either side is left to the Required rule.
    /// </summary>
    public bool IsValid(TimeSpan? value) => value is null || other(value) is not { } to || comparison switch
    {
        TimeSpanComparison.Greater => value > to,
        _ => true,
    };
}
