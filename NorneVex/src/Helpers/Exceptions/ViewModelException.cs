namespace NorneVex.Helpers.Exceptions;

/// <summary>
/// A view model's refusal to go on, with the message the user is shown.
/// </summary>
public class ViewModelException(string message) : Exception(message);
