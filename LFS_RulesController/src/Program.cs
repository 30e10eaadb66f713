/*
 * Starts the Windows Forms message loop on a single-threaded apartment thread, with MainWindow as
 * the main form.
 */
using System;
using System.Windows.Forms;

namespace LFS_RulesController
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
