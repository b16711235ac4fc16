/*
 * Describes a dynamic request type: its fields, each with options, validation and an optional
 * step, and the list of steps. Fields, options and steps each carry an Order number, and steps
 * also carry a Number. All lists start null until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Lornetia.MobileApp.Shared.Models
{
    public class FieldDynamicModel
    {
        public string Id { get; set; }
        public LocaleString Name { get; set; }
        public DynamicRequestFieldType Type { get; set; }
        public List<FieldValueDynamicModel> Options { get; set; }
        public FieldValidationDyanmicModel Validation { get; set; }
        public StepDynamicModel Step { get; set; }
        public int Order { get; set; }
    }

    public class FieldValidationDyanmicModel
    {
        public bool IsRequired { get; set; }
        /// <summary>
        /// Value and SecondValue are kept as strings whatever the validation type.
        /// </summary>
        public string Value { get; set; }
        public FieldValidationType ValidationType { get; set; }
        public FieldValidationMethod ValidationMethod { get; set; }
        public string SecondValue { get; set; }
        public LocaleString Message { get; set; }
    }

    public class FieldValueDynamicModel
    {
        public string Id { get; set; }
        public LocaleString Name { get; set; }
        /// <summary>
        /// The option keeps both the owning field object and its id; when RequestField is set while
        /// that field's Options list holds this option, the object graph forms a cycle.
        /// </summary>
        public FieldDynamicModel RequestField { get; set; }
        public string RequestFieldId { get; set; }
        public int Order { get; set; }
    }

    public class RequestTypeDynamicModel
    {
        public string Id { get; set; }
        public LocaleString Title { get; set; }
        public LocaleString Description { get; set; }
        public string DepartmentId { get; set; }
        public bool IsWizard { get; set; }
        public List<FieldDynamicModel> Fields { get; set; }
        public List<StepDynamicModel> Steps { get; set; }
    }

    public class StepDynamicModel
    {
        public string Id { get; set; }
        public int Number { get; set; }
        public int Order { get; set; }
        public LocaleString Title { get; set; }
        public LocaleString Description { get; set; }
    }
}
