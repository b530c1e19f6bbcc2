/*
 * Builds random input, reservoir and feedback weights within the iteration's bounds, rescales the
 * reservoir matrix to the requested spectral radius, and returns all three together with the seed
 * used.
 */
using System;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace ESNWinFormsRP
{
    public class StockInitialization : Initialization
    {
        public override InitResults Initialize(BasicIteration it)
        {
            // A seed is drawn from the shared generator even when a user seed replaces it, so it.r
            // advances on every call; int.Parse throws if userseed is not an integer.
            int seed = it.r.Next();

            if (it.userseed != "" && it.userseed != null)
            {
                seed = int.Parse(it.userseed);
            }

            var rnd = new Random(seed);

            var M = Matrix<double>.Build;

            Matrix<double> Win = M.Random(it.resSize, 1 + it.inSize,
                                                new ContinuousUniform(it.ILLowerBound, it.ILUpperBound, rnd)); //InputLayer + ResLayer + Bias

            Matrix<double> W = M.Random(it.resSize, it.resSize,
                                                    new ContinuousUniform(it.RlowerBound, it.RupperBound, rnd)); //ResLayer + ResLayer

            Matrix<double> Wfb = M.Random(it.resSize, it.outSize,
                                                    new ContinuousUniform(it.FBlower, it.FBupper, rnd));

            // Largest eigenvalue magnitude of W; dividing by it and multiplying by spectral sets
            // that magnitude to spectral, e.g. 2.5 and 0.9 scale W by 0.36.
            double specRadius = W.Evd().EigenValues.AbsoluteMaximum().Magnitude;

            W = W / specRadius;
            W = W * it.spectral;

            return new InitResults(Win, W, Wfb) { seed = seed};
        }
    }
}
