using System.Drawing;
using System.Windows.Forms;

namespace Renvirel.Controls
{
    /// <summary>
    /// Functions for manipulating controls' position.
    /// </summary>
    public static class ControlPosition
    {
        /// <summary>
        /// Gets a Point that represents the absolute position of the given control on the given form.
        /// </summary>
        public static Point GetAbsolutePositionOnForm(Control control, Form form)
        {
            Point result = control.Location;
            Control currentControl = control.Parent;
            // Stops at the first ancestor whose type equals the form's type, and that ancestor's
            // own location is not added. Example: a control at (5,5) inside a panel at (10,20) on
            // the form gives (15,25).
            while (currentControl != null && !currentControl.GetType().Equals(form.GetType()))
            {
                result = new Point(result.X + currentControl.Location.X, result.Y + currentControl.Location.Y);
                currentControl = currentControl.Parent;
            }

            return result;
        }


        /// <summary>
        /// Checks if the given control is in mouse position.
        /// </summary>
        public static bool IsCursorOverControl(Control control, Form form)
        {
            Point cursorOnForm = form.PointToClient(Cursor.Position);

            Point locationOnForm = ControlPosition.GetAbsolutePositionOnForm(control, form);

            // Both edges are inclusive, so a control 100 pixels wide matches 101 cursor columns.
            if (cursorOnForm.X >= locationOnForm.X &&
                cursorOnForm.X <= locationOnForm.X + control.Width &&
                cursorOnForm.Y >= locationOnForm.Y &&
                cursorOnForm.Y <= locationOnForm.Y + control.Height)
            {
                return true;
            }
            return false;
        }
    }
}
