/*
 * Computes error measures for an iteration's predictions. Each measure pairs the real value from
 * it.data with a predicted value, taken from Y for the test part and from T_Y for the training
 * part. Each pair is turned into a squared, absolute or percentage error, and the errors are
 * averaged or summed. RealValueDiff scales the MAE by the first column's normalisation range.
 * StdDevOne gives one iteration's squared distance of its test MSE from a given mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESNWinFormsRP
{
    public class EsnMath
    {
        // Real and predicted values of the test part, as written to _test.csv
        private List<double[]> TestPairs(Iteration it)
        {
            var pairs = new List<double[]>();
            for (int i = 0; i < it.testLen; i++)
            {
                // The real value sits one row ahead of the step, so with trainLen 2, test step 0
                // compares data[3] with Y[0, 0].
                pairs.Add(new double[] { it.data[it.trainLen + i + 1], it.Y[0, i] });
            }
            return pairs;
        }

        // Real and predicted values of the training part, as written to _train.csv
        private List<double[]> TrainPairs(Iteration it)
        {
            var pairs = new List<double[]>();
            // Rows before initLen have no training output, so there are trainLen - initLen pairs;
            // with initLen 0 and trainLen 2, data[1] and data[2] are compared with T_Y[0, 0] and
            // T_Y[0, 1].
            for (int i = 0; i < it.trainLen - it.initLen; i++)
            {
                pairs.Add(new double[] { it.data[it.initLen + i + 1], it.T_Y[0, i] });
            }
            return pairs;
        }

        private static double SquaredError(double[] pair)
        {
            return Math.Pow(pair[0] - pair[1], 2);
        }

        private static double AbsoluteError(double[] pair)
        {
            return Math.Abs(pair[0] - pair[1]);
        }

        private static double PercentageError(double[] pair)
        {
            // Divides by the real value, so real 4 and predicted 3 give 25; a real value of 0
            // gives infinity, or NaN if the prediction is also 0.
            return Math.Abs(pair[0] - pair[1]) / Math.Abs(pair[0]) * 100;
        }

        public double CountMSE(Iteration it)
        {
            // Average throws on an empty sequence, so a testLen of 0 makes every test measure
            // throw.
            return TestPairs(it).Average(SquaredError);
        }

        public double CountMSETrain(Iteration it)
        {
            return TrainPairs(it).Average(SquaredError);
        }

        public double CountMAE(Iteration it)
        {
            return TestPairs(it).Average(AbsoluteError);
        }

        public double CountMAETrain(Iteration it)
        {
            return TrainPairs(it).Average(AbsoluteError);
        }

        public double CountMAPE(Iteration it)
        {
            return TestPairs(it).Average(PercentageError);
        }

        public double CountMAPETrain(Iteration it)
        {
            return TrainPairs(it).Average(PercentageError);
        }

        public double CountAPE(Iteration it)
        {
            // Sums instead of averaging, so APE equals MAPE times the number of test steps.
            return TestPairs(it).Sum(PercentageError);
        }

        public double CountAPETrain(Iteration it)
        {
            return TrainPairs(it).Sum(PercentageError);
        }

        // MAE as a share of the normalisation's range; the plain MAE where normalisation is off
        private static double ShareOfRange(double mae, List<double> min, List<double> max)
        {
            // A null min is treated as normalisation being off; max is not checked.
            if (min == null)
            {
                return mae;
            }
            // Only the first entry of each list is used; an MAE of 1.5 with min 1 and max 5 gives
            // 1.5 / 4 = 0.375.
            return mae / (max[0] - min[0]);
        }

        public double CountRealValueDiff(List<double> min, List<double> max, Iteration it)
        {
            return ShareOfRange(CountMAE(it), min, max);
        }

        public double CountRealValueDiffTrain(List<double> min, List<double> max, Iteration it)
        {
            return ShareOfRange(CountMAETrain(it), min, max);
        }

        // One iteration's share of the spread of the test MSE around the mean;
        // a forecast without real values has no test MSE
        public double CountStdDevOne(double mean, Iteration it)
        {
            if (it.WithoutRealValues)
            {
                // The 0 adds nothing to a sum of these shares.
                return 0;
            }
            return Math.Pow(CountMSE(it) - mean, 2);
        }
    }
}
