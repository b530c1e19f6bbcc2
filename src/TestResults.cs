/*
 * Wraps the prediction matrix a test run returns.
 */
using MathNet.Numerics.LinearAlgebra;

namespace ESNWinFormsRP
{
    public class TestResults
    {
        public Matrix<double> Y;

        public TestResults(Matrix<double> Y)
        {
            this.Y = Y;
        }
    }
}
