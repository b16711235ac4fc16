/*
 * DTOs for a dynamic request form: the form description with its fields and options, and the
 * values submitted for those fields. DynamicRequestSubmitDto alone derives from BaseModel; its
 * Fields list and every nested list start null until assigned.
 */
using System;
using System.Collections.Generic;
namespace Lornetia.MobileApp.Shared.Models
{
    public class DynamicFormDto
    {
        public string DynamicRequestTypeId { get; set; }
        public string Title { get; set; }
        public List<DynamicFieldDto> Fields { get; set; }
    }

    public class DynamicFieldDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string StepName { get; set; }
        public DynamicRequestFieldType FieldType { get; set; }
        public string Placeholder { get; set; }
        public List<DynamicRequestOptionDto> Options { get; set; }
    }

    public class DynamicRequestOptionDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class DynamicRequestSubmitDto: BaseModel
    {
        public string DynamicRequestTypeId { get; set; }
        public string EmployeeId { get; set; }
        
        public List<DynamicRequestFieldValueDto> Fields { get; set; }
    }
    
    /// <summary>
    /// Holds separate slots for a plain value, a file and an image (each with its own id) and
    /// selections; Type states the field kind.
    /// </summary>
    public class DynamicRequestFieldValueDto
    {
        public string DynamicFieldId { get; set; }
        public object Value { get; set; }
        public MediaModel File { get; set; }
        public string FileId { get; set; }
        public MediaModel Image { get; set; }
        public string ImageId { get; set; }
        
        public List<string> Selections { get; set; }
        public DynamicRequestFieldType Type { get; set; }
    }
}
