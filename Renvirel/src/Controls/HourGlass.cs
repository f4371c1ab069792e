/*
 * Shows the application-wide wait cursor while an instance is alive: the constructor turns it on
 * and Dispose turns it off, so a using block sets its span. Application.UseWaitCursor is the only
 * state, and every instance shares it, so an inner Dispose also clears the cursor for an outer
 * one.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Renvirel.Controls
{
    /// <summary>
    /// Class for disposing cursor automaticaly.
    /// </summary>
    public class HourGlass : IDisposable
    {
        private Form cursorContainerForm;


        public HourGlass(Form cursorContainerForm)
        {
            this.cursorContainerForm = cursorContainerForm;
            Enabled = true;
        }

        public void Dispose()
        {
            Enabled = false;
        }

        public bool Enabled
        {
            get
            {
                return Application.UseWaitCursor;
            }
            set
            {
                // An unchanged value returns early, so no message is sent.
                if (value == Application.UseWaitCursor)
                {
                    return;
                }
                Application.UseWaitCursor = value;
                // The handle is read through ThreadSafeOperation, so this setter can run off the
                // form's thread; with no form, only the flag changes.
                IntPtr handle = this.cursorContainerForm != null ? ThreadSafeOperation.GetHandle(this.cursorContainerForm) : IntPtr.Zero;
                if (this.cursorContainerForm != null && handle != IntPtr.Zero)
                {
                    HourGlass.SendMessage(handle, 32, handle, (IntPtr)1);
                }
            }
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
    }
}
