/*
 * BusinessException subtype that BaseService's SendRequest throws when awaiting the request itself
 * fails. It keeps that failure's message and holds the exception as inner; Errors stays null.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class ConnectionException : BusinessException
    {
        public ConnectionException() : base() { }
        public ConnectionException(string message) : base(message) { }
        public ConnectionException(string message, System.Exception inner)
            : base(message, inner) { }
        protected ConnectionException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
