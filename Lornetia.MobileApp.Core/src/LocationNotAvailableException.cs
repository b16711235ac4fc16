/*
 * BusinessException subtype with no state of its own. Every constructor forwards unchanged, so
 * Errors stays null and handlers can tell it apart only by its type.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class LocationNotAvailableException : BusinessException
    {
        public LocationNotAvailableException() : base() { }
        public LocationNotAvailableException(string message) : base(message) { }
        public LocationNotAvailableException(string message, System.Exception inner)
            : base(message, inner) { }
        /// <summary>
        /// Used when deserializing.
        /// </summary>
        protected LocationNotAvailableException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
