using MathNet.Numerics.LinearAlgebra;
using System.Collections.Generic;
using System.Linq;

namespace ESNWinFormsRP
{
    /// <summary>
    /// Trains only the output weights by ridge regression over reservoir states; Win and W are used
    /// as given.
    /// </summary>
    public class BenchmarkTraining : Training
    {

        public override TrainResults Train(Matrix<double> Win, Matrix<double> W, Matrix<double> Wfb, Iteration it, CreateNewESNForm mainForm)
        {

            /********************** Using ESN **************************/


            // Run the reservoir with the data and collect X
            Matrix<double> X = Matrix<double>.Build.Dense(1 + it.inSize + it.resSize, it.trainLen - it.initLen, 0);
            // The reservoir starts from an all-zero state before the first sample.
            Matrix<double> xCurrent = Matrix<double>.Build.Dense(it.resSize, 1, 0); // Empty matrix for now

            Matrix<double> Yt = Matrix<double>.Build.Dense(1, it.trainLen - it.initLen);
            Matrix<double> Y = Matrix<double>.Build.Dense(it.outSize, it.trainLen - it.initLen, 0);

            for (int ik = 0; ik < it.trainLen - it.initLen; ++ik)
            {
                // The target is the next sample, so data2 needs at least trainLen + 1 rows.
                Yt[0, ik] = it.data2[ik + it.initLen + 1][0]; // Y == Target
            }

            // The first initLen steps only warm up the reservoir and are never stored in X.
            for (int t = 0; t < it.trainLen; ++t)
            {
                // Only the first column of each data2 row is fed in, so Win must have two columns:
                // bias and u.
                double u = it.data2[t][0];

                //  Leak integration - Formula taken from http://organic.elis.ugent.be/sites/organic.elis.ugent.be/files/Reservoir_computing2_2010_websyle.pdf page 29
                //   xCurrent = the previous state of the reservoir values
                //   u = the current activation (that we go into reservoir) 
                //   (1-a) = leak rate - used to lower prevous values influence on next stages
                if (it.useTanh)
                    xCurrent = (1- it.leakRate) * xCurrent + it.leakRate * Matrix<double>.Tanh(Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 }, { u } })) + W.Multiply(xCurrent));
                else
                    xCurrent = (1 - it.leakRate) * xCurrent + it.leakRate * (Win.Multiply(Matrix<double>.Build.DenseOfArray(new double[,] { { 1 }, { u } })) + W.Multiply(xCurrent));

                // If t above given treshold (Harvesting time) - add to X
                if (t >= it.initLen)
                {
                    for (int i = 0; i < X.RowCount; i++)
                    {
                        // Column layout is bias, u, then reservoir state. This fills every row
                        // only when inSize is 1.
                        X[i, t - it.initLen] = Matrix<double>.Build.DenseOfArray(new double[,] { { 1 }, { u } }).Stack(xCurrent)[i, 0];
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

            // Wout = Yt * X^T * (X * X^T + reg * I)^-1. With resSize 100 and inSize 1 this inverts
            // a 102x102 matrix, and reg keeps it invertible.
            Matrix<double> Wout = Yt.Multiply(tmp).Multiply((X.Multiply(tmp) + reg * Matrix<double>.Build.DenseIdentity(1 + it.resSize + it.inSize)).Inverse());
            // Wout matrix
            Y = Wout * X; // Multiply initial weight by X to train

            // T_Y receives the fitted outputs Wout * X, not the targets.
            return new TrainResults(X, Y)
            {
                x = xCurrent, // Save rescoir current state
                W = W, // Save reservoir weights
                Wout = Wout, // Save output weights
            };
        }
    }
}
