using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

/// <summary>
/// One step of a dynamic request form; a form without steps shows one untitled step.
/// </summary>
public class StepDynamicWrapper(StepDynamicModel? model) : WrapperBase<StepDynamicModel?>(model)
{
    public string? Title => Model?.Title?.English;
}
