using System.Windows.Forms;

namespace JalsaVio
{
    public partial class DataAnalysisUI : UserControl
    {
        public DataAnalysisUI()
        {
        }

        public void ActivateView()
        {
            Show();
        }
    }
}
