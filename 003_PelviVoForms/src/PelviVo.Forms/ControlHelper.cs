using System.Windows.Forms;

namespace PelviVo.Forms
{
    public static class ControlHelper
    {
        /// <summary>
        /// Only direct children are checked. The result is 0 with no children, and never below 0
        /// even when every child lies at a negative position.
        /// </summary>
        public static int ControlsMaxRight(this Control control)
        {
            var right = 0;
            foreach (Control childControl in control.Controls)
            {
                if (right < childControl.Right)
                {
                    right = childControl.Right;
                }
            }

            return right;
        }

        /// <summary>
        /// Same rule as ControlsMaxRight, applied to Bottom.
        /// </summary>
        public static int ControlsMaxBottom(this Control control)
        {
            var bottom = 0;
            foreach (Control childControl in control.Controls)
            {
                if (bottom < childControl.Bottom)
                {
                    bottom = childControl.Bottom;
                }
            }

            return bottom;
        }
    }
}
