/*
 * A singleton with a private constructor and no other members, reached only through Instance.
 */
namespace NorneVex.Managers
{
    public class DeviceManager
    {
        private static readonly DeviceManager _instance = new();
        public static DeviceManager Instance => _instance;

        private DeviceManager()
        {

        }
    }
}
