namespace NorneVex.Wrappers;

/// <summary>
/// A day shown on an attendance record.
/// </summary>
public class DateWrapper(DateTime date) : WrapperBase<DateTime>(date);
