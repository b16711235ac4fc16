/*
 * Exception for failed business requests that carries messages grouped by key. Errors is set only
 * by the ErrorModel and dictionary constructors and stays null otherwise. BaseService throws it
 * for error replies other than 401.
 */
using Lornetia.MobileApp.Shared.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class BusinessException : Exception
    {
        public BusinessException() : base() { }
        public BusinessException(string message) : base(message) { }
        /// <summary>
        /// The message comes from error.Title, so a null error throws before the body runs.
        /// </summary>
        public BusinessException(ErrorModel error) : base(error.Title) 
        {
            Errors = error.Errors;
        }
        public BusinessException(IDictionary<string, string[]> errors)
        {
            Errors = errors;
        }
        public BusinessException(string message, System.Exception inner) 
            : base(message, inner) { }
        protected BusinessException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }

        public IDictionary<string, string[]> Errors { get; private set; }
    }
}
