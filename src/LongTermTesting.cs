/*
 * Runs a trained reservoir forward for testLen steps after the training data and produces one
 * prediction column per step. Each step blends the previous state with the activated sum of input,
 * reservoir and optional feedback terms, then reads the output through Wout from the stacked
 * vector [1; u; x]. That output becomes the next input, or the true series value is used instead
 * when useRealOutput is set. The state x is passed by ref, so the caller sees the final state.
 */
using MathNet.Numerics.LinearAlgebra;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace ESNWinFormsRP
{
    public class LongTermTesting : Testing
    {
        public override TestResults Test(ref Matrix<double> x, Matrix<double> Win, Matrix<double> W, Matrix<double> Wout, BasicIteration it, CreateNewESNForm mainForm, Matrix<double> Wfb)
        {

            Matrix<double> Y = Matrix<double>.Build.Dense(it.outSize, it.testLen, 0);
            // The input vector has outSize entries, so Win needs 1 + outSize columns and Wout 1 +
            // outSize + resSize columns.
            double[,] u = new double[it.outSize, 1];
            System.Func<Matrix<double>, Matrix<double>> activation = it.useTanh ? (System.Func<Matrix<double>, Matrix<double>>)Matrix<double>.Tanh : m => m;
            for (int i = 0; i < it.outSize; i++)
            {
                //first sample input
                u[i, 0] = it.data2[it.trainLen][i];
            }


            for (int t = 0; t < it.testLen; t++)
            {
                //the "+ W.Multiply(x)" - takes into consideration the past values, created a contiunity in the time series

                //the tanh function - activation function - it will change a/p to some non linear activity

                // leak layer - 1-a  
                if(!it.fbconnections)
                    x = (1 - it.leakRate) * x + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(x));
                else
                {
                    // Feedback uses the previous prediction; at t = 0 it falls back to the first
                    // real test value, data2[trainLen][0].
                    if (t > 0) {
                        x = (1 - it.leakRate) * x + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(x) + Wfb.Multiply(Y[0, t - 1]));
                    }
                    else
                        x = (1 - it.leakRate) * x + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(x) + Wfb.Multiply(it.data2[it.trainLen][0]));
                }

                Matrix<double> o = Wout.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u)).Stack(x));

                //store output - the next input into the reservoir 
                for (int i = 0; i < it.outSize; i++)
                {
                    Y[i, t] = o[i, 0];
                    // With useRealOutput, the last step reads data2[trainLen + testLen], so data2
                    // needs trainLen + testLen + 1 rows.
                    if (!it.useRealOutput)
                        u[i, 0] = o[i, 0];
                    else
                        u[i, 0] = it.data2[it.trainLen + t + 1][i];

                }

                mainForm.UpdateBar2();
            }

            return new TestResults(Y);
        }
    }
}
