/*
 * Shared state of every dynamic form field: the field's model, id, label, kind, step and flow
 * direction, each raising a change notification only when it changes. Required status and the
 * question text are read from Field, so they follow whatever model is assigned, including one set
 * after construction. Each field kind overrides the parameterless Validate, and the
 * IValidatableObject entry point forwards to it, so both paths give the same failures.
 */
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.ViewModels;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public abstract class DynamicFieldBaseViewModel : BaseViewModel, IValidatableObject
{
    private string? _fieldId;
    private string? _label;
    private DynamicRequestFieldType _type;
    private FieldDynamicModel _field;
    private string _labelStyle;
    private StepDynamicModel _step;
    private ElementFlowDirection _flowDirection;
    public string FieldId
    {
        get => _fieldId;
        set
        {
            if (_fieldId != value)
            {
                _fieldId = value;
                NotifyPropertyChanged();
            }
        }
    }
    public DynamicRequestFieldType Type
    {
        get => _type;
        set
        {
            if (_type != value)
            {
                _type = value;
                NotifyPropertyChanged();
            }
        }
    }
    public FieldDynamicModel Field
    {
        get => _field;
        set
        {
            if (_field != value)
            {
                _field = value;
                NotifyPropertyChanged();
            }
        }
    }
    public string Label
    {
        get => _label;
        set
        {
            if (_label != value)
            {
                _label = value;
                NotifyPropertyChanged();
            }
        }
    }
    public StepDynamicModel Step
    {
        get => _step;
        set
        {
            if (_step != value)
            {
                _step = value;
                NotifyPropertyChanged();
            }
        }
    }
    public ElementFlowDirection FlowDirection
    {
        get => _flowDirection;
        set
        {
            if (_flowDirection != value)
            {
                _flowDirection = value;
                NotifyPropertyChanged();
            }
        }
    }

    /// <summary>
    /// From the field's validation; null when it has none, which counts as optional.
    /// </summary>
    public bool? IsRequired => Field?.Validation?.IsRequired;
    /// <summary>
    /// The field's English name, used in the required-field messages and the rule fallback message.
    /// </summary>
    public string? Question => Field?.Name?.English;

    /// <summary>
    /// The parameter is the field's model; kinds built with null get it later through Field.
    /// </summary>
    protected DynamicFieldBaseViewModel(
        FieldDynamicModel fieldType)
    {
        Field = fieldType;
    }

    /// <summary>
    /// Lets DataAnnotations validation reach the same checks; the context is not used.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) => Validate();

    /// <summary>
    /// An empty result means valid, so a kind without an override never blocks a submit.
    /// </summary>
    public new virtual IEnumerable<ValidationResult> Validate() => [];
}
