/*
 * Starts the iOS app through UIKit, passing the arguments on and using App as the application
 * delegate class.
 */
using Foundation;
using Lornetia.MobileApp.Core.Interrfaces;
using Microsoft.Extensions.DependencyInjection;
using UIKit;

namespace NorneVex.iOS
{
    public class EntryPoint
    {
        public static void Main(string[] args)
        {
            UIApplication.Main(args, null, typeof(App));
        }
    }
}
