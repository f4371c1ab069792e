/*
 * Helpers that read or change Windows Forms controls from any thread, marshalling the work to the
 * control's UI thread whenever InvokeRequired is true. The getters use the blocking Invoke and
 * copy the value out through a captured local, so they return only after the UI thread has read
 * it. InvokeControlAsync instead posts with BeginInvoke and returns at once.
 */
using System;
using System.Windows.Forms;

namespace Renvirel.Controls
{
    public static class ThreadSafeOperation
    {
        /// <summary>
        /// Extension method: from another thread the action is queued and may run after this
        /// returns; on the UI thread it runs before returning.
        /// </summary>
        public static void InvokeControlAsync<T>(this T control, Action<T> action) where T : Control
        {
            if (control == null)
                throw new ArgumentNullException("control");

            if (control.InvokeRequired)
            {
                control.BeginInvoke((MethodInvoker)delegate
                {
                    action.Invoke(control);
                });
                return;
            }
            else if (control.IsDisposed)
            {
                // Reached only when InvokeRequired is false, so on this path the action never runs
                // on a disposed control.
                throw new ObjectDisposedException("Control is already disposed.");
            }
            action.Invoke(control);
        }

        public static int GetSelectedIndex(ComboBox comboBox)
        {
            // -2 is always overwritten by one of the branches, so callers get SelectedIndex
            // itself, which is -1 when nothing is selected.
            int selectedIndex = -2;
            if (comboBox.InvokeRequired)
            {
                comboBox.Invoke((MethodInvoker)delegate
                {
                    selectedIndex = comboBox.SelectedIndex;
                });
            }
            else
            {
                selectedIndex = comboBox.SelectedIndex;
            }
            return selectedIndex;
        }

        public static bool GetChecked(CheckBox checkBox)
        {
            bool isChecked = false;
            if (checkBox.InvokeRequired)
            {
                checkBox.Invoke((MethodInvoker)delegate
                {
                    isChecked = checkBox.Checked;
                });
            }
            else
            {
                isChecked = checkBox.Checked;
            }

            return isChecked;
        }

        /// <summary>
        /// Reading Handle creates the window handle if none exists yet, so this call can force
        /// creation on the form's thread.
        /// </summary>
        public static IntPtr GetHandle(Form form)
        {
            IntPtr pointer = new IntPtr();
            if (form.InvokeRequired)
            {
                form.Invoke((MethodInvoker)delegate
                {
                    pointer = form.Handle;
                });
            }
            else
            {
                pointer = form.Handle;
            }
            return pointer;
        }

        /// <summary>
        /// Title and icon belong to the ToolTip, not to one control, so setting them here changes
        /// them for every control sharing this tip.
        /// </summary>
        public static void SetToolTip(ToolTip tip, Control control, string caption, string title, ToolTipIcon icon)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)delegate
                {
                    tip.ToolTipTitle = title;
                    tip.ToolTipIcon = icon;
                    tip.SetToolTip(control, caption);
                });
            }
            else
            {
                tip.ToolTipTitle = title;
                tip.ToolTipIcon = icon;
                tip.SetToolTip(control, caption);
            }
        }

        /// <summary>
        /// Passes the tip's current title and icon back in, so only this control's caption changes.
        /// </summary>
        public static void SetToolTip(ToolTip tip, Control control, string caption)
        {
            SetToolTip(tip, control, caption, tip.ToolTipTitle, tip.ToolTipIcon);
        }
    }
}
