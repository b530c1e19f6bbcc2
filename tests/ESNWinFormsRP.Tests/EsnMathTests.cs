/*
 * Checks EsnMath against an iteration whose data and predictions are set by hand, so each expected
 * value can be worked out on paper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using Xunit;

namespace ESNWinFormsRP.Tests
{
    public class EsnMathTests
    {
        private readonly EsnMath math = new EsnMath();

        // A small benchmark run, then data 2, 4, 5, 10, 8: training predicts rows 1 and 2 as 3 and 5,
        // the test predicts rows 3 and 4 as 9 and 10
        private static Iteration HandWorkedIteration()
        {
            // The constructor gets a 30-row sine series and small sizes; the fields below then
            // overwrite its state, so only the hand-set values affect the measures.
            List<double[]> data = Enumerable.Range(0, 30).Select(i => new[] { 2 + Math.Sin(i * 0.3) }).ToList();
            var it = new Iteration(5, 0.3, -0.5, 0.5, -0.5, 0.5, data, 5, 20, 2, 0.9, 1, 1, false, -0.5, 0.5,
                false, false, false, "", new Random(1), true, "out", false, new CreateNewESNForm(), null, "", 0);
            it.data = new List<double> { 2, 4, 5, 10, 8 };
            it.initLen = 0;
            it.trainLen = 2;
            it.testLen = 2;
            it.T_Y = Matrix<double>.Build.DenseOfArray(new double[,] { { 3, 5 } });
            it.Y = Matrix<double>.Build.DenseOfArray(new double[,] { { 9, 10 } });
            return it;
        }

        [Fact]
        public void MeasuresCompareRealAndPredictedValuesOfEachPart()
        {
            Iteration it = HandWorkedIteration();

            // The test pairs are (10, 9) and (8, 10). Squared errors 1 and 4 average 2.5, absolute
            // errors 1 and 2 average 1.5, and percentages 10 and 25 give a MAPE of 17.5 and an APE
            // of 35.
            Assert.Equal(2.5, math.CountMSE(it), 9);
            Assert.Equal(1.5, math.CountMAE(it), 9);
            Assert.Equal(17.5, math.CountMAPE(it), 9);
            Assert.Equal(35, math.CountAPE(it), 9);
            // The train pairs are (4, 3) and (5, 5). Squared errors 1 and 0 average 0.5, absolute
            // errors 1 and 0 average 0.5, and percentages 25 and 0 give 12.5 and 25.
            Assert.Equal(0.5, math.CountMSETrain(it), 9);
            Assert.Equal(0.5, math.CountMAETrain(it), 9);
            Assert.Equal(12.5, math.CountMAPETrain(it), 9);
            Assert.Equal(25, math.CountAPETrain(it), 9);
        }

        [Fact]
        public void RealValueDiffIsTheShareOfTheNormalisationRangeOrThePlainMae()
        {
            Iteration it = HandWorkedIteration();
            var min = new List<double> { 1 };
            var max = new List<double> { 5 };

            // The range is 5 - 1 = 4, so the test MAE 1.5 gives 0.375 and the train MAE 0.5 gives
            // 0.125; with null bounds the plain MAEs come back.
            Assert.Equal(0.375, math.CountRealValueDiff(min, max, it), 9);
            Assert.Equal(0.125, math.CountRealValueDiffTrain(min, max, it), 9);
            Assert.Equal(1.5, math.CountRealValueDiff(null, null, it), 9);
            Assert.Equal(0.5, math.CountRealValueDiffTrain(null, null, it), 9);
        }

        [Fact]
        public void StdDevShareIsTheSquaredDistanceOfTheTestMseFromTheMean()
        {
            Iteration it = HandWorkedIteration();

            // The test MSE is 2.5, so (2.5 - 2)² = 0.25.
            Assert.Equal(0.25, math.CountStdDevOne(2, it), 9);
        }
    }
}
