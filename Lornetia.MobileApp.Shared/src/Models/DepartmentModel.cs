/*
 * Plain data models for a workflow trigger, a department with its manager, and a selectable
 * dependant; they hold values only and run no logic.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class WorkflowTriggerModel : BaseModel
    {
        public string Id { get; set; }
        public string DecisionId { get; set; }
        public int Order { get; set; }
        public string Name { get; set; }
        public RequestModelTriggerType Type { get; set; }
        public DecisionModelType DecisionType { get; set; }
        public string Note { get; set; }
    }

    public class DepartmentModel : BaseModel
    {
        public string Id { get; set; }
        public LocaleString Name { get; set; }
        public LocaleString Company { get; set; }
        public EmployeeModel Manager { get; set; }
    }

    /// <summary>
    /// Unlike the other two classes here, DependantModel does not derive from BaseModel, so
    /// whatever that base adds does not apply to it.
    /// </summary>
    public class DependantModel
    {
        public string Id { get; set; }
        public bool IsChecked { get; set; }
        public LocaleString Name { get; set; }

        /// <summary>
        /// How the dependant is related to the employee.
        /// </summary>
        public Shared.Enums.DependendType Type { get; set; }
    }

}
