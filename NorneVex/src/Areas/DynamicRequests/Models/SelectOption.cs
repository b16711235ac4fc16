/*
 * Holds one bindable choice of an option field: the constructor fixes id, display text and value,
 * while selection and group name are changed later, every setter going through the base
 * SetProperty.
 */
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.Models;

public class SelectOption : BindableObjectBase
{
    private string _optionId;
    private string _text;
    private string _value;
    private bool _isSelected;
    /// <summary>
    /// The constructor never sets this, so it stays null until GroupName is assigned.
    /// </summary>
    private string _groupName;
    public SelectOption(string optionId, string text, string value)
    {
        _optionId = optionId;
        _text = text;
        _value = value;
    }

    public string GroupName { get => _groupName; set => SetProperty(ref _groupName, value); }
    public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }
    public string OptionId { get => _optionId; set => SetProperty(ref _optionId, value); }
    public string Text { get => _text; set => SetProperty(ref _text, value); }
    public string Value { get => _value; set => SetProperty(ref _value, value); }
}
