/*
 * Describes an excuse request: a date, a from and a to time, a description, an excuse type id, an
 * optional attachment and the employee. The labels and the required-field message are looked up in
 * AppResources by resource name, so the validation text follows the app's resource language. The
 * media itself travels in Attachment, while AttachmentId holds only an id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class ExcuseModel : BaseModel
    {
        [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTime Date { get; set; }

        /// <summary>
        /// From and To are nullable so that an unset time stays null and Required reports it; a
        /// plain TimeSpan would default to zero and pass.
        /// </summary>
        [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? From { get; set; }

        [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? To { get; set; }

        /// <summary>
        /// Required rejects null, empty or whitespace-only text, here and for ExcuseTypeId.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
        public string Description { get; set; }

        [Display(Name = nameof(AppResources.ExcuseType), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string ExcuseTypeId { get; set; }

        /// <summary>
        /// Has no validation attribute, so an excuse passes with or without media.
        /// </summary>
        public MediaModel Attachment { get; set; }

        /// <summary>
        /// Unlike the other labelled fields this one has no Required, so it may be left empty.
        /// </summary>
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { get; set; }

        /// <summary>
        /// The employee's sign-in name, beside the id.
        /// </summary>
        public string EmployeeAdUsername { get; set; }

        /// <summary>
        /// The filed excuse's id, which the server gives it.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The id of a file uploaded apart (IEssService.AddMediaAsync) and linked to the filed excuse.
        /// </summary>
        public string AttachmentId { get; set; }
    }
}
