using System;
using System.Windows.Forms;

namespace PVDBUtility
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action with the control on the control's UI thread.
        /// </summary>
        public static void InvokeEx<T>(this T control, Action<T> action) where T : Control
        {
            if (control.InvokeRequired)
                control.Invoke(action, control);
            else
                action(control);
        }
    }
}
