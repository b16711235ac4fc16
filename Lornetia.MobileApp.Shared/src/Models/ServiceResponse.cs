namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// A service's answer that does not throw: whether the server took the call, what it answered and,
    /// when it refused, its message.
    /// </summary>
    public class ServiceResponse<T>
    {
        public bool Succeeded { get; set; }

        public T Result { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// The server's answer to an uploaded file: whether it kept the file and the id it gave it.
    /// </summary>
    public class UploadResultModel
    {
        public bool Succeeded { get; set; }

        public string Id { get; set; }
    }

    /// <summary>
    /// The employees asked for: those whose name holds the text.
    /// </summary>
    public class EmployeeFilterModel
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The entries of a pick list asked for: those whose name holds the text.
    /// </summary>
    public class RelatedEntityTypeFilterModel
    {
        public string Name { get; set; }
    }
}
