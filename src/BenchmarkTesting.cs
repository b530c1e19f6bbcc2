using MathNet.Numerics.LinearAlgebra;
using System.Collections.Generic;

namespace ESNWinFormsRP
{
    public class BenchmarkTesting : Testing
    {

        /// <summary>
        /// x is passed by ref, so the caller gets the reservoir state left after the last test
        /// step.
        /// </summary>
        public override TestResults Test(ref Matrix<double> x, Matrix<double> Win, Matrix<double> W, Matrix<double> Wout, BasicIteration it, CreateNewESNForm mainForm, Matrix<double> Wfb)
        {

            Matrix<double> Y = Matrix<double>.Build.Dense(it.outSize, it.testLen, 0);
            // The run starts from the sample at index trainLen. Every later input is the model's
            // own previous output, so errors can build up over testLen steps.
            double u = it.data2[it.trainLen][0];
            System.Func<Matrix<double>, Matrix<double>> activation = it.useTanh ? (System.Func<Matrix<double>, Matrix<double>>)Matrix<double>.Tanh : m => m;
            for (int t = 0; t < it.testLen; t++)
            {
                //the "+ W.Multiply(x)" - takes into consideration the past values, created a contiunity in the time series

                //the tanh function - activation function - it will change a/p to some non linear activity

                // leak layer - 1-a
                x = (1 - it.leakRate) * x + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 }, { u } })) + W.Multiply(x));

                // The readout sees the bias 1, the input u and the state stacked, so Wout needs 2
                // + reservoir size columns.
                Matrix<double> o = Wout.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 }, { u } }).Stack(x));

                // Only the first output row is filled; other rows of Y stay 0.
                Y[0, t] = o[0, 0];

                //the result -  use as the input for the next iteration
                u = o[0,0];

                mainForm.UpdateBar2();
            }

            return new TestResults(Y);
        }
    }
}
