using System;
using System.Windows.Forms;

namespace JalsaVio
{
    public partial class DataExtractorUI : UserControl
    {
        public event EventHandler DeviceOperationStart;
        public event EventHandler DeviceOperationEnd;
        public string BodyLocation { get; set; }
        public string SubjectCode { get; set; }
        public string SelectedDeviceId { get; set; }

        public void ActivateView(string selectedDevice)
        {
            Show();
        }

        public void DisplayDataPreview()
        {
        }
    }
}
