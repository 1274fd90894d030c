/*
 * Starts the Windows Forms program, showing MainForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace Mosarinco
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Blocks here until the form closes, and then Main returns.
            Application.Run(new MainForm());
        }
    }
}
