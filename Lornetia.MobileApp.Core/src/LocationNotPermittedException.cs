/*
 * BusinessException subtype told apart purely by its type. None of its constructors set Errors, so
 * Errors remains null.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class LocationNotPermittedException : BusinessException
    {
        public LocationNotPermittedException() : base() { }
        public LocationNotPermittedException(string message) : base(message) { }
        public LocationNotPermittedException(string message, System.Exception inner)
            : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor that reads the message and inner exception through the base
        /// chain.
        /// </summary>
        protected LocationNotPermittedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
