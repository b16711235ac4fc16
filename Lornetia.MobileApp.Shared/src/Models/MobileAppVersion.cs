/*
 * Holds update details for each platform: whether an update exists, whether it is mandatory, and
 * its URL.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class MobileAppVersion
    {
        /// <summary>
        /// The getters are private, so code outside this class can assign these values but not read
        /// them.
        /// </summary>
        public bool AndroidHasUpdate { set; private get; }
        public bool AndroidIsMandatoryUpdate { set; private get; }
        public bool IOSHasUpdate { set; private get; }
        public bool IOSIsMandatoryUpdate { set; private get; }
        public string AndroidUrl { set; private get; }
        public string IOSUrl { set; private get; }
    }
}
