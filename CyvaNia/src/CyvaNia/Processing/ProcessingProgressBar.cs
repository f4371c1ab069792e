using System;
using System.Drawing;
using System.Windows.Forms;
using Renvirel.Language;

namespace CyvaNia.Processing
{
    /// <summary>
    /// Shows a small "processing" window with a marquee bar while a worker thread modifies the
    /// consignment; Dispose closes it. The window lives on the UI thread of the open forms.
    /// </summary>
    class ProcessingProgressBar : IDisposable
    {
        private Form window;
        private Form owner;

        public ProcessingProgressBar()
        {
            if (Application.OpenForms.Count == 0)
                return;
            owner = Application.OpenForms[Application.OpenForms.Count - 1];
            owner.Invoke((MethodInvoker)delegate
            {
                window = new Form()
                {
                    Name = "ProcessingProgressBar",
                    FormBorderStyle = FormBorderStyle.FixedToolWindow,
                    ControlBox = false,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.CenterScreen,
                    ClientSize = new Size(300, 40)
                };
                window.Controls.Add(new ProgressBar() { Style = ProgressBarStyle.Marquee, Location = new Point(10, 10), Size = new Size(280, 20) });
                LanguageSettings.ApplySettingsOnTheForm(window);
                window.Show(owner);
            });
        }

        public void Dispose()
        {
            if (window == null)
                return;
            owner.Invoke((MethodInvoker)delegate
            {
                window.Close();
                window.Dispose();
            });
            window = null;
        }
    }
}
