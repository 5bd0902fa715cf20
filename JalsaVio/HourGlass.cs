/*
 * Shows the application-wide wait cursor for the span of a using block: the constructor sets
 * Enabled to true and Dispose sets it back to false. Enabled wraps Application.UseWaitCursor, a
 * single static flag, so disposing a nested HourGlass clears the cursor while an outer one is
 * still open.
 */
namespace JalsaVio
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class HourGlass : IDisposable
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(
            IntPtr hWnd,
            Int32 msg,
            IntPtr wp,
            IntPtr lp);

        public HourGlass()
        {
            Enabled = true;
        }

        public void Dispose()
        {
            Enabled = false;
        }

        public static bool Enabled
        {
            get
            {
                return System.Windows.Forms.Application.UseWaitCursor;
            }
            set
            {
                if (value == System.Windows.Forms.Application.UseWaitCursor) return;

                // Any exception, whether from setting the flag or from redrawing the active form,
                // is swallowed and the setter returns normally.
                try
                {
                    System.Windows.Forms.Application.UseWaitCursor = value;
                    {
                        Form activeForm = Form.ActiveForm;
                        if (activeForm != null)
                        {
                            IntPtr refresh = activeForm.Handle; // make sure the window handle exists
                            activeForm.Update();
                            SendMessage(activeForm.Handle, 0x20, activeForm.Handle, (IntPtr)1);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
