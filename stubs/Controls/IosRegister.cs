// Stands in for Xamarin.iOS' Foundation.RegisterAttribute and the UIKit namespace (iOS only): several
// controls carry [Register] and a `using UIKit;` without using any iOS type; on desktop they mean nothing.
namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute() { }
        public RegisterAttribute(string name) { }
    }
}

namespace UIKit
{
}
