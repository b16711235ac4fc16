/*
 * Represents a decision with its id, trigger id, number, creation date, status, employee, type, a
 * string-keyed item map and workflow triggers. Every property except Triggers stores its value
 * through the inherited SetValue.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    ///     Represents a decision
    /// </summary>
    public class DecisionModel : BaseModel
    {
        #region Fields

        private string _id;
        private string _triggerId;
        private string _decisionNumber;
        private DateTime _createdDate;
        private LocaleString _statusText;
        private RequestModelStatus _status;
        private EmployeeModel _employee;
        private DecisionModelType _decisionType;
        private LocaleString _decisionTypeText;
        private Dictionary<string, string> _items;

        #endregion

        #region Public Properties

        /// <summary>
        /// Decision id
        /// </summary>
        public string Id
        {
            get => _id;
            set => SetValue(value, ref _id);
        }

        public string TriggerId
        {
            get => _triggerId;
            set => SetValue(value, ref _triggerId);
        }

        /// <summary>
        /// Decision number
        /// </summary>
        public string Number
        {
            // Number is stored in _decisionNumber. With no attribute on it, Json.NET maps it by
            // the property name Number.
            get => _decisionNumber;
            set => SetValue(value, ref _decisionNumber);
        }

        public DateTime CreatedDate
        {
            get => _createdDate;
            set => SetValue(value, ref _createdDate);
        }

        /// <summary>
        /// StatusText and Status are stored separately. Nothing here keeps the localized text in
        /// step with the enum value, and the same holds for DecisionTypeText and DecisionType.
        /// </summary>
        public LocaleString StatusText
        {
            get => _statusText;
            set => SetValue(value, ref _statusText);
        }
        public RequestModelStatus Status
        {
            get => _status;
            set => SetValue(value, ref _status);
        }
        public EmployeeModel Employee
        {
            get => _employee;
            set => SetValue(value, ref _employee);
        }

        /// <summary>
        ///     Decision type
        /// </summary>
        public DecisionModelType DecisionType
        {
            get => _decisionType;
            set => SetValue(value, ref _decisionType);
        }

        public LocaleString DecisionTypeText
        {
            get => _decisionTypeText;
            set => SetValue(value, ref _decisionTypeText);
        }

        /// <summary>
        /// Items starts null and is replaced as a whole through SetValue. Adding entries to the
        /// existing dictionary changes it without going through the setter.
        /// </summary>
        public Dictionary<string, string> Items
        {
            get => _items;
            set => SetValue(value, ref _items);
        }

        /// <summary>
        /// The setter is private, so only this class and Json.NET (from the server's reply) assign
        /// Triggers. It is not initialized here and is null until assigned.
        /// </summary>
        [JsonProperty]
        public ICollection<WorkflowTriggerModel> Triggers { get; private set; }

        #endregion
    }
}
