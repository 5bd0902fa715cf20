using System.Collections.Generic;
using System.Windows.Forms;

namespace JalsaVio
{
    public partial class ConfigurationSetupUI : UserControl
    {
        public List<string> ConectedDevices { get; set; }
        public string[] DevicesConnected { get; set; }
        public string SelectedDevice { get; set; }

        public void ActivateView(string selectedDevice)
        {
            Show();
        }
    }
}
