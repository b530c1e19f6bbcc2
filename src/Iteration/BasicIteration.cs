/*
 * Declares the shared state of one network run: sizes, random-weight bounds, input data, the
 * matrices produced by training and testing, and run options. StockInitialization reads the sizes
 * and bounds through it, and Iteration overrides every member as a plain auto-property.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;

namespace ESNWinFormsRP
{
    public abstract class BasicIteration
    {
        /// <summary>
        /// Row count of Win, W and Wfb, and both dimensions of the square W built in
        /// StockInitialization.
        /// </summary>
        public abstract int resSize { get; set; }
        public abstract double leakRate { get; set; }
        public abstract double spectral { get; set; }
        public abstract double ILLowerBound { get; set; }
        public abstract double ILUpperBound { get; set; }
        public abstract double RlowerBound { get; set; }
        public abstract double RupperBound { get; set; }
        /// <summary>
        /// Win gets 1 + inSize columns; outSize sets the column count of Wfb.
        /// </summary>
        public abstract int inSize { get; set; }
        public abstract int outSize { get; set; }
        public abstract int testLen { get; set; }
        public abstract int trainLen { get; set; }
        public abstract int initLen { get; set; }

        public abstract List<double> data { get; set; }
        public abstract List<double[]> data2 { get; set; }

        public abstract Matrix<double> reservoir { get; set; }
        public abstract Matrix<double> T_Y { get; set; }
        public abstract Matrix<double> Y { get; set; }
        public abstract Matrix<double> Win { get; set; }
        public abstract Matrix<double> x { get; set; }
        public abstract Matrix<double> W { get; set; }
        public abstract Matrix<double> Wout { get; set; }
        /// <summary>
        /// Shared generator; StockInitialization draws a seed from it on each call and uses that
        /// seed unless userseed is set.
        /// </summary>
        public abstract Random r { get; set; }
        public abstract double FBlower { get; set; }
        public abstract double FBupper { get; set; }
        public abstract bool fbconnections { get; set; }
        public abstract string outputFilePath { get; set; }
        public abstract string trainedFile { get; set; }
        public abstract bool WithoutRealValues { get; set; }
        public abstract Dictionary<Metrics, bool> metrics { get; set; }
        public abstract bool isTrained { get; set; }
        public abstract bool useRealOutput { get; set; }
        /// <summary>
        /// Null or empty means the seed comes from r; otherwise it must parse as an int.
        /// </summary>
        public abstract string userseed { get; set; }
        public abstract int index { get; set; }
        public abstract bool useTanh { get; set; }
    }
}
