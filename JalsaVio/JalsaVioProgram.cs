using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.IO;

namespace JalsaVio
{
    /// <summary>
    /// The main class for our Windows application.
    /// </summary>
    public static class JalsaVioProgram
    {
        private static JalsaVioForm mainForm;

        public static JalsaVioForm MainForm
        {
            get { return mainForm; }
        }

        public static void SetActiveView(JalsaVioForm.eSelectedMenuButton activateView)
        {
            // Valid only after Main has created the main form.
            mainForm.SetActiveView(activateView);
        }

        public static string RootFolder { get; set; }

        /// <summary>
        /// Exception handling. This code acts as a catch all for unhandled exceptions in the program. This is generally "bad form"
        /// but is necessary in this instance as the errors should've been caught much earlier and is our safeguard. The application
        /// should've been developed in such a way that all exceptions are caught and handled so in theory this handler is just placebo.
        /// </summary>
        /// <param name="sender">The exception source</param>
        /// <param name="e">Any valid exception</param>
        private static void OnUnhandledThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DialogResult result = MessageBox.Show("Unfortunately, the program has encountered an unexpected error and needs to close:\r\n\r\n" + e.Exception.Message +
                    "\r\n\r\nIf this problem persists please take an image of this message and report it. Stack trace:\r\n\r\n" + e.Exception.StackTrace, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Exit();
        }

        [STAThread]
        static void Main()
        {
            // Attached before any form exists so errors raised on the UI thread during start-up
            // also reach the handler; exceptions on other threads are not routed here.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnUnhandledThreadException);
            // Makes UI resources follow the user's regional format culture.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            Size screensize = SystemInformation.PrimaryMonitorSize;

            // Returns before any form is built, so RootFolder stays null.
            if (screensize.Height < 600 || screensize.Width < 1024)
            {
                MessageBox.Show("Minimum screen resolution required is 1024x600. Please change the resolution and relaunch the application", "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VelmeFen");

            mainForm = new JalsaVioForm();
            ProgressBar progressBar = new ProgressBar(mainForm);
            progressBar.Show();

            Application.Run(mainForm);

            // Runs only after the message loop ends, including the exit forced by the error
            // handler; the early resolution return skips it.
            JalsaVio.Properties.Settings.Default.Save();
        }
    }
}
