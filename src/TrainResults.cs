/*
 * Bundles what a training run hands on: harvested states X, fitted training output T_Y, weights,
 * final state x and predictions Y; each constructor fills only some fields and leaves the rest
 * null.
 */
using MathNet.Numerics.LinearAlgebra;

namespace ESNWinFormsRP
{
    public class TrainResults
    {
        public Matrix<double> x;
        public Matrix<double> X;
        public Matrix<double> W;
        public Matrix<double> Wout;
        public Matrix<double> T_Y;
        public Matrix<double> Y;

        public TrainResults(Matrix<double> reservoir, Matrix<double> T_Y, Matrix<double> Wout, Matrix<double> x)
        {
            this.T_Y = T_Y;
            X = reservoir;
            this.Wout = Wout;
            this.x = x;
        }

        public TrainResults(Matrix<double> reservoir, Matrix<double> T_Y)
        {
            this.T_Y = T_Y;
            X = reservoir;
        }

        public TrainResults()
        {
        }
    }
}
