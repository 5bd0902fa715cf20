using System.Collections.Specialized;

namespace JalsaVio.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The auto-stream list is changed in place by its users, which the settings do not
        /// notice: a copy of it is assigned before saving, so that what it holds is saved.
        /// </summary>
        public override void Save()
        {
            var devices = new StringCollection();
            foreach (string device in AutoStreamDevices)
            {
                devices.Add(device);
            }
            this["AutoStreamDevices"] = devices;
            base.Save();
        }
    }
}
