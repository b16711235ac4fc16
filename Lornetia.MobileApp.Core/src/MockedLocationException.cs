/*
 * BusinessException subtype that adds nothing. Its constructors forward the message and inner
 * exception, and Errors stays null for every instance.
 */
using System;
using System.Runtime.Serialization;

namespace Lornetia.MobileApp.Core
{
    [Serializable]
    public class MockedLocationException : BusinessException
    {
        public MockedLocationException() : base() { }
        public MockedLocationException(string message) : base(message) { }
        public MockedLocationException(string message, System.Exception inner)
            : base(message, inner) { }
        /// <summary>
        /// Rebuilds the base exception state when deserialized.
        /// </summary>
        protected MockedLocationException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
