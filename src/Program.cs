/*
 * Starts the application by running Form_Main until its window closes.
 */
using System;
using System.Windows.Forms;

namespace WormholeThingie
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form_Main());
        }
    }
}
