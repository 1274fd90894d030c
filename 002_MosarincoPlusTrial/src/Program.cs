/*
 * Starts the Windows Forms program, showing MainForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace MosarincoPlus
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
