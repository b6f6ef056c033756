/*
 * Runs the Sfp form as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ProgrammableResistorSFP
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Sfp());
        }
    }
}
