/*
 * Entry point: turns on visual styles and GDI-based text rendering as the control default, then
 * runs Form1 as the main window until it closes.
 */
using System;
using System.Windows.Forms;
using MathNet.Numerics.Statistics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace ESNWinFormsRP
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new Form1());
        }
    }
}
