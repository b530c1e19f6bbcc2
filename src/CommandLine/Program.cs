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

    public abstract class Testing
    {
        public abstract TestResults Test(ref Matrix<double> x, Matrix<double> Win, Matrix<double> W, Matrix<double> Wout, BasicIteration it, CreateNewESNForm mainForm, Matrix<double> Wfb);
    }
}
