/*
 * Wraps a service item, taking its icon name and icon-style flag through SetProperty.
 */
using NorneVex.Models;

namespace NorneVex.Wrappers;

public class EssServiceItemWrapper(EssServiceItem model) : WrapperBase<EssServiceItem>(model)
{
    public string FontAwsomeIconName { set => SetProperty(value); }
    public bool UseFontAwsome { set => SetProperty(value); }
}
