/*
 * Starts the Windows Forms application by running Form1 as the main window.
 */
using System;
using System.Windows.Forms;

namespace VALVIVEX.PdWixTest
{
    static class Program
    {
        /// <summary>
        /// Windows Forms, including its file and folder dialogs, needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until Form1 closes, then the process ends.
            Application.Run(new Form1());
        }
    }
}
