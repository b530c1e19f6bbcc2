/*
 * Holds the weight matrices from one initialization, Win, W and an optional Wfb, plus the seed
 * used; the two-argument constructor leaves Wfb null.
 */
using MathNet.Numerics.LinearAlgebra;

namespace ESNWinFormsRP
{
    public class InitResults
    {
        public Matrix<double> Win;
        public Matrix<double> W;
        public Matrix<double> Wfb;
        public int seed;

        public InitResults(Matrix<double> Win, Matrix<double> W, Matrix<double> Wfb)
        {
            this.Win = Win;
            this.W = W;
            this.Wfb = Wfb;
        }

        public InitResults(Matrix<double> Win, Matrix<double> W)
        {
            this.Win = Win;
            this.W = W;
        }
    }
}
