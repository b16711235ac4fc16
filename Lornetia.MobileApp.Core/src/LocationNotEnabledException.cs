/*
 * Marker subtype of BusinessException whose constructors only pass the message and inner exception
 * upward, leaving Errors null.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class LocationNotEnabledException : BusinessException
    {
        public LocationNotEnabledException() : base() { }
        public LocationNotEnabledException(string message) : base(message) { }
        public LocationNotEnabledException(string message, System.Exception inner)
            : base(message, inner) { }
        /// <summary>
        /// Deserialization path that restores the base Exception fields, such as the message.
        /// </summary>
        protected LocationNotEnabledException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
