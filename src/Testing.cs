using MathNet.Numerics.LinearAlgebra;

namespace ESNWinFormsRP
{
    /// <summary>
    /// x is passed by ref so a test can replace the caller's reservoir state.
    /// </summary>
    public abstract class Testing
    {
        // Win - input weights
        // W - reservoir neurons weights
        // Wout - output weights

        public abstract TestResults Test(ref Matrix<double> x, Matrix<double> Win, Matrix<double> W, Matrix<double> Wout, BasicIteration it, CreateNewESNForm mainForm, Matrix<double> Wfb);

    }
}
