using System;
using System.Drawing;
using System.Windows.Forms;
using VelmeFen.DotNetLibrary;

namespace JalsaVio.Utility
{
    /// <summary>
    /// The debug log window: one instance, showing each line the Logger writes. Closing it hides
    /// it; only ForceClose ends it.
    /// </summary>
    public partial class DebugForm : Form
    {
        private static DebugForm m_Instance;
        private bool m_ForceClose;

        private DebugForm()
        {
            InitializeComponent();
            Logger = new TextBoxLogger(m_LogTextBox);
        }

        /// <summary>
        /// The window, made on first use; its Logger is added to the Logger's outputs.
        /// </summary>
        public static DebugForm Instance
        {
            get
            {
                if (!IsValid)
                {
                    m_Instance = new DebugForm();
                    VelmeFen.DotNetLibrary.Logger.AddLogger(m_Instance.Logger);
                }
                return m_Instance;
            }
        }

        public static bool IsValid
        {
            get { return m_Instance != null && !m_Instance.IsDisposed; }
        }

        public static bool IsVisible
        {
            get { return IsValid && m_Instance.Visible; }
        }

        public static void ForceClose()
        {
            if (IsValid)
            {
                m_Instance.m_ForceClose = true;
                m_Instance.Close();
            }
        }

        /// <summary>
        /// Writes into the window's text box, from any thread.
        /// </summary>
        public ILogger Logger { get; private set; }

        private void DebugForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_ForceClose)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key combination that shows the window also hides it again.
            if (keyData == (Keys.Shift | Keys.Control | Keys.Alt | Keys.F12))
            {
                Hide();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private class TextBoxLogger : ILogger
        {
            private readonly TextBox m_TextBox;

            public TextBoxLogger(TextBox textBox)
            {
                m_TextBox = textBox;
            }

            public void Open()
            {
            }

            public void Close()
            {
            }

            public void Flush()
            {
            }

            public void Write(string msg, LoggerColour colour)
            {
                if (m_TextBox.IsDisposed || !m_TextBox.IsHandleCreated)
                {
                    return;
                }
                m_TextBox.BeginInvoke(new Action(() => m_TextBox.AppendText(msg)));
            }

            public void WriteLine(string msg, LoggerColour colour)
            {
                Write(DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg + Environment.NewLine, colour);
            }
        }
    }
}
