/*
 * Holds a feedback message and whether it reports an error.
 */
namespace NorneVex.Interfaces;
public sealed class FaceCaptureFeedback
{
    public string? Message { set; get; }
    public bool IsError { get; set; }
}
