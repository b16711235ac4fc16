/*
 * BusinessException subtype that BaseService's ParseResponse throws for a 401 reply, with the
 * server error's Title as the message. Its Errors stays null.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class UnAuthorizedException : BusinessException
    {
        public UnAuthorizedException() : base() { }
        public UnAuthorizedException(string message) : base(message) { }
        public UnAuthorizedException(string message, System.Exception inner)
            : base(message, inner) { }
        protected UnAuthorizedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
