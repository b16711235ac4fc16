/*
 * Picks the template for a dynamic field from the runtime type of its view model, so each field
 * kind gets its own control; the templates themselves come in through the properties.
 */
using NorneVex.Areas.DynamicRequests.ViewModels.Fields;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Selectors;

/// <summary>
/// Selects a DataTemplate for each dynamic field based on its field type.
/// </summary>
public class DynamicFieldTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Each template is meant to be set from markup; one left unset stays null, and the matching
    /// case then returns that null.
    /// </summary>
    public DataTemplate ShortAnswerTemplate { get; set; } = null!;
    public DataTemplate DateTemplate { get; set; } = null!;
    public DataTemplate OptionDropdownTemplate { get; set; } = null!;
    public DataTemplate OptionCheckboxTemplate { get; set; } = null!;
    public DataTemplate ParagraphAreaTemplate { get; set; } = null!;
    public DataTemplate TimeTemplate { get; set; } = null!;
    public DataTemplate DurationTemplate { get; set; } = null!;
    public DataTemplate FileTemplate { get; set; } = null!;
    public DataTemplate OptionRadioTemplate { get; set; } = null!;
    public DataTemplate SelectDepartmentTemplate { get; set; } = null!;
    public DataTemplate SelectEmployeeTemplate { get; set; } = null!;
    public DataTemplate SelectCompanyTemplate { get; set; } = null!;

    /// <summary>
    /// Arms are tried top to bottom, so the first type pattern the item matches wins; an item
    /// matching none, including null, goes to the base selector.
    /// </summary>
    protected override DataTemplate SelectTemplateCore(object item) => item switch
    {
        ShortAnswerViewModel => ShortAnswerTemplate,
        DateViewModel => DateTemplate,
        OptionDropdownViewModel => OptionDropdownTemplate,
        OptionCheckboxViewModel => OptionCheckboxTemplate,
        ParagraphAreaViewModel => ParagraphAreaTemplate,
        TimeViewModel => TimeTemplate,
        DurationViewModel => DurationTemplate,
        FileInputViewModel => FileTemplate,
        OptionRadioViewModel => OptionRadioTemplate,
        SelectDepartmentViewModel => SelectDepartmentTemplate,
        SelectEmployeeViewModel => SelectEmployeeTemplate,
        SelectCompanyViewModel => SelectCompanyTemplate,
        _ => base.SelectTemplateCore(item),
    };

    /// <summary>
    /// The container is ignored, so both overloads give the same template for the same item.
    /// </summary>
    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container) => SelectTemplateCore(item);
}
