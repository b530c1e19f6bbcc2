/*
 * Performs walk-forward prediction: for each of testLen steps it refits the output weights on a
 * training window shifted one sample further into the series, then predicts one step ahead. Each
 * window drives the reservoir over trainLen inputs, drops the first initLen states as warm-up,
 * collects the rest into X and solves ridge regression against next-sample targets. The reservoir
 * state is never reset between windows, so each window starts where the previous prediction step
 * left it. Predictions go to Y, the first window's training fit goes to trainY, and the final
 * weights and state are returned.
 */
using MathNet.Numerics.LinearAlgebra;
using System.Collections.Generic;
using System.Linq;

namespace ESNWinFormsRP
{
    public class ShortTermTraining : Training
    {
        public override TrainResults Train(Matrix<double> Win, Matrix<double> W, Matrix<double> Wfb, Iteration it, CreateNewESNForm mainForm)
        {
            /********************** Using ESN **************************/

            // Run the reservoir with the data and collect X
            Matrix<double> X = Matrix<double>.Build.Dense(1 + it.inSize + it.resSize, it.trainLen - it.initLen, 0);
            // Starts at zero only for the first window; later windows continue from the state left
            // by the prediction step.
            Matrix<double> xCurrent = Matrix<double>.Build.Dense(it.resSize, 1, 0); // Empty matrix for now

            Matrix<double> Yt = Matrix<double>.Build.Dense(it.outSize, it.trainLen - it.initLen, 0);
            Matrix<double> trainY = Matrix<double>.Build.Dense(it.outSize, it.trainLen - it.initLen, 0);
            // One column per predicted step; columns after an early stop stay zero.
            Matrix<double> Y = Matrix<double>.Build.Dense(it.outSize, it.testLen, 0); // prediction_data

            Matrix<double> Wout = Matrix<double>.Build.Dense(it.outSize, 1 + it.resSize + it.inSize);

            for (int n = 0; n < it.testLen; n++)
            {
                // Stops when the form clears isWorking and returns what has been computed so far.
                if (!mainForm.isWorking)
                {
                    break;
                }

                // Progress percent for the list entry, e.g. testLen = 200 and n = 49 gives 50 /
                // 200 * 100 = 25.00.
                double per = ((n + 1) / (double)it.testLen) * 100;
                mainForm.UpdateListText(it.index, per.ToString("F2"));

                mainForm.PrintText(""+ n + " ; ");
                mainForm.UpdateBar2();

                // Each target is the sample after its harvested input: with initLen = 10 and n =
                // 3, column 0 holds data2[14] and the last column holds data2[trainLen + 3].
                for (int ik = n; ik < it.trainLen - it.initLen + n; ++ik)
                {
                    for (int i = 0; i < it.outSize; i++)
                    {
                        Yt[i, ik - n] = it.data2[ik + it.initLen + 1][i]; // Y == Target
                    }
                }

                // Drives the reservoir with data2[n] through data2[n + trainLen - 1], the training
                // window shifted by n.
                for (int t = n; t < it.trainLen + n; ++t)
                {
                    double[,] u = new double[it.inSize, 1];

                    for (int i = 0; i < it.inSize; i++)
                    {
                        u[i, 0] = it.data2[t][i];
                    }

                    /*  Leak integration - Formula taken from http://organic.elis.ugent.be/sites/organic.elis.ugent.be/files/Reservoir_computing2_2010_websyle.pdf page 29
                     *   xCurrent = the previous state of the reservoir values
                     *   u = the current activation (that we go into reservoir) 
                     *   (1-a) = leak rate - used to lower prevous values influence on next stages
                     */

                    if (it.useTanh)
                    {
                        if (it.fbconnections)
                        {
                            // t is 0 only in the first window, where there is no earlier sample to
                            // feed back; otherwise feedback is the previous real sample's first
                            // component scaled by Wfb.
                            if (t > 0)
                            {
                                xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * Matrix<double>.Tanh(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent) + Wfb.Multiply(it.data2[t-1][0]));
                            }
                            else
                            {
                                xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * Matrix<double>.Tanh(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent));
                            }

                        }
                        else
                            xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * Matrix<double>.Tanh(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent));
                    }
                    else
                    {
                        if (it.fbconnections)
                        {
                            if (t > 0)
                            {
                                xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * (Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent) + Wfb.Multiply(it.data2[t-1][0]));
                            }
                            else
                            {
                                xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * (Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent));
                            }
                        }
                        else
                            xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * (Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u))) + W.Multiply(xCurrent));
                    }

                    // If t since begin test is above given treshold (Harvesting time) - add to X
                    if (t-n >= it.initLen)
                    {
                        // Column t - initLen - n holds the stacked [1; u; xCurrent] vector, so for
                        // initLen = 10 and n = 3 the state after t = 13 fills column 0.
                        for (int i = 0; i < X.RowCount; i++)
                        {
                            X[i, t - it.initLen - n] = Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(u)).Stack(xCurrent)[i, 0];
                        }
                    }
                }

                // Train and compute Wout matrix (output weights)
                // using ridge regression
                // t - transpose matrix

                // Ridge regression = L2 Regularisation
                // This L2 regularisation is used to ensure that the data won't overfit during training
                double reg = 1E-8; // L2 regularisation - Smooth out anomalies in data

                Matrix<double> tmp = X.Transpose(); // Save computed matrix in tmp - this will be used to train moving forward

                // Ridge regression: Wout = Yt·Xᵀ·(X·Xᵀ + reg·I)⁻¹, with the identity sized 1 +
                // resSize + inSize to match X's rows; the reg term makes the matrix positive
                // definite even when state rows are nearly dependent.
                Wout = Yt.Multiply(tmp)
                    .Multiply((X.Multiply(tmp) + reg * Matrix<double>.Build.DenseIdentity(1 + it.resSize + it.inSize)).Inverse());

                // Next input: the previous prediction or the real data
                double[,] nextInput = new double[it.inSize, 1];
                // The one-step input is the real sample data2[trainLen + n], except that with
                // useRealOutput off every step after the first reuses the previous prediction.
                if (!it.useRealOutput)
                {
                    if (n == 0)
                    {
                        for (int zi = 0; zi < it.inSize; zi++)
                        {
                            nextInput[zi, 0] = it.data2[n + it.trainLen][zi];
                        }
                    }
                    else
                    {
                        for (int zi = 0; zi < it.inSize; zi++)
                        {
                            // Reads the first inSize rows of the last prediction, so Y must have
                            // at least inSize rows.
                            nextInput[zi, 0] = Y[zi, n - 1];
                        }
                    }
                }
                else
                {
                    for (int zi = 0; zi < it.inSize; zi++)
                    {
                        nextInput[zi, 0] = it.data2[n + it.trainLen][zi];
                    }
                }

                System.Func<Matrix<double>, Matrix<double>> activation = it.useTanh ? (System.Func<Matrix<double>, Matrix<double>>)Matrix<double>.Tanh : m => m;
                // One extra reservoir step on the next input, whose feedback uses real sample
                // data2[trainLen + n - 1][0]; this state carries into the next window.
                if (it.fbconnections)
                    xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(nextInput))) + W.Multiply(xCurrent) + Wfb.Multiply(it.data2[it.trainLen + n - 1][0]));
                else
                    xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * activation(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(nextInput))) + W.Multiply(xCurrent));

                Matrix<double> o = Wout.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 } }).Stack(Matrix<double>.Build.DenseOfArray(nextInput)).Stack(xCurrent));

                // store the prediction
                for (int i = 0; i < it.outSize; i++)
                {
                    Y[i, n] = o[i, 0];
                }

                // trainY comes from the first window only, while the returned X is the last
                // window's.
                if (n == 0)
                {
                    trainY = Wout * X;
                }
            }

            // The four-argument constructor stores X, trainY, Wout and the state; Y is set by the
            // initializer.
            return new TrainResults(X, trainY, Wout, xCurrent)
            {
                Y = Y
            };
        }
    }
}
