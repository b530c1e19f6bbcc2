/*
 * Runs one echo state network job and keeps its inputs and results as properties. A constructor
 * copies the settings into the object and then picks one path: either load a trained network from
 * a text file and test it, or initialize random weights with StockInitialization and run
 * short-term, long-term or benchmark training, with testing on the last two. Each path passes the
 * object itself to the initialization, training and testing classes, which read settings from it,
 * and then copies the resulting matrices back into it. The grid-search constructor first overrides
 * up to two parameters by name, and both constructors finish by flattening the input rows into
 * data.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;

namespace ESNWinFormsRP
{
    public class Iteration : BasicIteration
    {

        public override int resSize { get; set; }
        public override double leakRate { get; set; }
        public override double spectral { get; set; }
        public override double ILLowerBound { get; set; }
        public override double ILUpperBound { get; set; }
        public override double RlowerBound { get; set; }
        public override double RupperBound { get; set; }
        public override int inSize { get; set; }
        public override int outSize { get; set; }
        public override int testLen { get; set; }
        public override int trainLen { get; set; }
        public override int initLen { get; set; }
        /// <summary>
        /// Seed that StockInitialization used for this run's random weights, copied from
        /// InitResults in every Count method except CountTrained.
        /// </summary>
        public int seed { get; set; }
        public override List<double> data { get; set; }
        public override List<double[]> data2 { get; set; }
        public override Matrix<double> reservoir { get; set; }
        public override Matrix<double> T_Y { get; set; }
        public override Matrix<double> Y { get; set; }
        public override Matrix<double> Win { get; set; }
        public override Matrix<double> x { get; set; }
        public override Matrix<double> W { get; set; }
        public override Matrix<double> Wout { get; set; }
        public override bool useTanh { get; set; }
        /// <summary>
        /// Set only by the grid-search constructor; firstParam and secondParam keep the values
        /// tried for the two searched parameters.
        /// </summary>
        public bool isGridSearch { get; set; }
        public override bool fbconnections { get; set; }
        public override double FBlower { get; set; }
        public override double FBupper { get; set; }
        public double firstParam { get; set; }
        public double secondParam { get; set; }
        public override Random r { get; set; }
        public override string outputFilePath { get; set; }

        public override bool WithoutRealValues { get; set; }
        public override Dictionary<Metrics, bool> metrics { get; set; }
        public override string trainedFile { get; set; }
        public override bool isTrained { get; set; }
        public override bool useRealOutput { get; set; }
        public override string userseed { get; set; }
        public override int index { get; set; }

        //Nová instance benchmark + short/long
        public Iteration(int resSize, double leakRate, double ILLowerBound,
            double ILUpperBound, double RlowerBound, double RupperBound, List<double[]> data,
            int testLen, int trainLen, int initLen, double spectral, int inSize, int outSize,
            bool fbconnections, double FBlower, double FBupper, bool isShort, bool isLong, bool isTrained, string trainedFile,
            Random r, bool useTanh, string outputFilePath, bool useRealOutput, CreateNewESNForm mainForm, Dictionary<Metrics, bool> metrics, string seed, int index)
        {
            // All settings are assigned before the Count call below, because the initialization,
            // training and testing steps receive this object and read them from it.
            this.resSize = resSize;
            this.leakRate = leakRate;
            this.ILLowerBound = ILLowerBound;
            this.ILUpperBound = ILUpperBound;
            this.RlowerBound = RlowerBound;
            this.RupperBound = RupperBound;
            this.data2 = data;
            this.testLen = testLen;
            this.trainLen = trainLen;
            this.initLen = initLen;
            this.spectral = spectral;
            this.inSize = inSize;
            this.outSize = outSize;
            this.fbconnections = fbconnections;
            this.FBlower = FBlower;
            this.FBupper = FBupper;
            this.r = r;
            this.useTanh = useTanh;
            this.outputFilePath = outputFilePath;
            this.trainedFile = trainedFile;
            // Read from the form's checkbox at construction time rather than passed as an
            // argument.
            this.WithoutRealValues = mainForm.WithoutRealcheckBox.Checked;
            this.metrics = metrics;
            this.isTrained = isTrained;
            this.useRealOutput = useRealOutput;
            this.userseed = seed;
            this.index = index;

            // isTrained takes precedence over isShort and isLong, and with none of them set the
            // benchmark path runs; the trained path builds no random weights, because every matrix
            // comes from trainedFile.
            if (isTrained)
            {
                this.CountTrained(mainForm, trainedFile);
            }
            else if (isShort)
            {
                this.CountShortTermPrediction(mainForm);
            }
            else if(isLong)
            {
                this.CountLongTermPrediction(mainForm);
            }
            else
            {
                this.CountBenchmark(mainForm);
            }

            // data is filled only after the Count call returns, so during training and testing
            // only data2 holds the series; data takes the first value of each row, e.g. rows [1.5,
            // 2] and [3, 4] give [1.5, 3], so every row needs at least one element.
            this.data = new List<double>();

            for (int i = 0; i < data2.Count; i++)
            {
                this.data.Add(data2[i][0]);
            }
        }

        //Nová instance gridSearch
        public Iteration(int resSize, double leakRate, double ILLowerBound,
            double ILUpperBound, double RlowerBound, double RupperBound, List<double[]> data,
            int testLen, int trainLen, int initLen, double spectral, int inSize, int outSize,
            string fst, double firstParam, string sec, double secondParam,
            bool fbconnections, double FBlower, double FBupper, bool isShort, bool isLong,
            Random r, bool useTanh, bool useRealOutput, CreateNewESNForm mainForm)
        {
            // Properties this constructor does not set, such as userseed, metrics, outputFilePath
            // and index, keep their defaults, so StockInitialization always seeds from r here.
            this.resSize = resSize;
            this.leakRate = leakRate;
            this.ILLowerBound = ILLowerBound;
            this.ILUpperBound = ILUpperBound;
            this.RlowerBound = RlowerBound;
            this.RupperBound = RupperBound;
            this.FBlower = FBlower;
            this.FBupper = FBupper;
            this.fbconnections = fbconnections;
            this.data2 = data;
            this.testLen = testLen;
            this.trainLen = trainLen;
            this.initLen = initLen;
            this.spectral = spectral;
            this.inSize = inSize;
            this.outSize = outSize;
            this.isGridSearch = true;
            this.firstParam = firstParam;
            this.secondParam = secondParam;
            this.r = r;
            this.useTanh = useTanh;
            this.useRealOutput = useRealOutput;
            this.WithoutRealValues = mainForm.WithoutRealcheckBox.Checked;

            // Names must match exactly; an unmatched name, including an empty one, leaves the
            // value passed in unchanged.
            switch (fst)
            {
                case "Spectral radius":
                    this.spectral = firstParam;
                    break;
                case "Leak rate":
                    this.leakRate = firstParam;
                    break;
                case "Reservoir size":
                    // The cast truncates, e.g. 100.7 gives a reservoir of 100 units.
                    this.resSize = (int)firstParam;
                    break;
                case "Input layer bounds":
                    // One value gives symmetric input bounds, e.g. 0.5 gives the range -0.5 to
                    // 0.5.
                    this.ILLowerBound = firstParam * -1;
                    this.ILUpperBound = firstParam;
                    break;
                default:
                    break;
            }

            // Applied after the first switch, so if both names select the same parameter,
            // secondParam wins.
            switch (sec)
            {
                case "Spectral radius":
                    this.spectral = secondParam;
                    break;
                case "Leak rate":
                    this.leakRate = secondParam;
                    break;
                case "Reservoir size":
                    this.resSize = (int)secondParam;
                    break;
                case "Input layer bounds":
                    this.ILLowerBound = secondParam * -1;
                    this.ILUpperBound = secondParam;
                    break;
                case "":
                    break;
                default:
                    break;
            }

            if (isShort)
            {
                this.CountShortTermPrediction(mainForm);
            }
            else if (isLong)
            {
                this.CountLongTermPrediction(mainForm);
            }
            else
            {
                this.CountBenchmark(mainForm);
            }

            this.data = new List<double>();

            for (int i = 0; i < data2.Count; i++)
            {
                this.data.Add(data2[i][0]);
            }
        }

        /// <summary>
        /// Short-term path: random initialization and ShortTermTraining only; no testing class
        /// runs, so Y comes from the training results.
        /// </summary>
        private void CountShortTermPrediction(CreateNewESNForm mainForm)
        {

            //Inicializace
            Initialization init = new StockInitialization();
            InitResults initresults = init.Initialize(this);

            //Trénování
            var shortTraining = new ShortTermTraining();
            this.seed = initresults.seed;

            TrainResults trainresults = shortTraining.Train(initresults.Win, initresults.W, initresults.Wfb, this, mainForm);

            //Výstup
            this.T_Y = trainresults.T_Y;
            // Results are copied out; Win and W come from initialization, and Wout and the state
            // matrices come from training.
            this.reservoir = trainresults.X;
            this.Y = trainresults.Y;
            this.Win = initresults.Win;
            this.x = trainresults.x;
            this.W = initresults.W;
            this.Wout = trainresults.Wout;
        }

        /// <summary>
        /// Long-term path: after training, LongTermTesting produces Y starting from testx, a
        /// separate variable pointing at the training state, and using the feedback weights from
        /// initialization.
        /// </summary>
        private void CountLongTermPrediction(CreateNewESNForm mainForm)
        {
            //Inicializace
            Initialization init = new StockInitialization();
            InitResults initresults = init.Initialize(this);

            //Trénování          
            var longTraining = new LongTermTraining();
            this.seed = initresults.seed;

            TrainResults trainresults = longTraining.Train(initresults.Win, initresults.W, initresults.Wfb, this, mainForm);

            this.T_Y = trainresults.T_Y;
            this.reservoir = trainresults.X;

            //Výstup
            var longTesting = new LongTermTesting();
            Matrix<double> testx = trainresults.x; // so that x keeps the state after training
            // Because testx is passed by ref, Test may replace it with a new matrix without
            // changing trainresults.x, which is stored below.
            TestResults testresults = longTesting.Test(ref testx, initresults.Win, trainresults.W, trainresults.Wout, this, mainForm, initresults.Wfb);

            this.Y = testresults.Y;
            this.Win = initresults.Win;
            this.x = trainresults.x;
            this.W = initresults.W;
            this.Wout = trainresults.Wout;
        }

        /// <summary>
        /// Benchmark path: the same steps as the long-term path, but with BenchmarkTraining and
        /// BenchmarkTesting.
        /// </summary>
        private void CountBenchmark(CreateNewESNForm mainForm)
        {
            //Inicializace
            Initialization init = new StockInitialization();
            InitResults initresults = init.Initialize(this);

            //Trénování
            BenchmarkTraining training = new BenchmarkTraining();
            this.seed = initresults.seed;
            TrainResults trainresults = training.Train(initresults.Win, initresults.W, initresults.Wfb, this, mainForm);

            this.T_Y = trainresults.T_Y;
            this.reservoir = trainresults.X;

            //Výstup
            BenchmarkTesting testing = new BenchmarkTesting();
            Matrix<double> testx = trainresults.x; // so that x keeps the state after training
            TestResults testresults = testing.Test(ref testx, initresults.Win, trainresults.W, trainresults.Wout, this, mainForm, initresults.Wfb);

            this.Y = testresults.Y;
            this.Win = initresults.Win;
            this.x = trainresults.x;
            this.W = initresults.W;
            this.Wout = trainresults.Wout;
        }

        /// <summary>
        /// Loads Win, x, W and Wout from trainFile instead of generating weights, then runs
        /// LongTermTesting on them to produce Y.
        /// </summary>
        private void CountTrained(CreateNewESNForm mainForm, string trainFile)
        {
            LearnedData learnedData = ProcessLearned(trainFile);

            // Errors are checked in file order Win, x, W, Wout, and only the first one is shown;
            // on any error Stop is called on the form and the method returns with no matrices and
            // no Y assigned.
            if(learnedData.errWin.line != -1)
            {
                mainForm.Stop();
                mainForm.ErrorMessage("Error in matrix W_in on line " + learnedData.errWin.line + " in field " + learnedData.errWin.field);
                return;
            }else if (learnedData.errx.line != -1)
            {
                mainForm.Stop();
                mainForm.ErrorMessage("Error in matrix x on line " + learnedData.errx.line + " in field " + learnedData.errx.field);
                return;
            }
            else if (learnedData.errW.line != -1)
            {
                mainForm.Stop();
                mainForm.ErrorMessage("Error in matrix W on line " + learnedData.errW.line + " in field " + learnedData.errW.field);
                return;
            }
            else if (learnedData.errWout.line != -1)
            {
                mainForm.Stop();
                mainForm.ErrorMessage("Error in matrix W_out on line " + learnedData.errWout.line + " in field " + learnedData.errWout.field);
                return;
            }

            // Stored before testing, so this.x keeps the loaded state reference even if Test
            // replaces the matrix passed to it by ref.
            this.Win = learnedData.initresults.Win;
            this.x = learnedData.trainresults.x;
            this.W = learnedData.initresults.W;
            this.Wout = learnedData.trainresults.Wout;

            var ltt = new LongTermTesting();
            // Wfb is null here because ProcessLearned builds its InitResults with the two-argument
            // constructor.
            TestResults testresults = ltt.Test(ref learnedData.trainresults.x, learnedData.initresults.Win, learnedData.initresults.W, learnedData.trainresults.Wout, this, mainForm, learnedData.initresults.Wfb);

            this.Y = testresults.Y;
        }

        /// <summary>
        /// Reads four matrix blocks in the order Win, x, W, Wout. Each block is a header line whose
        /// first two tokens are its row and column counts, followed by one line per row, and one
        /// line is skipped between blocks; e.g. the header 50 1 creates a 50 by 1 matrix and reads
        /// the next 50 lines.
        /// </summary>
        private LearnedData ProcessLearned(string trainFile)
        {
            var sr = new StreamReader(trainFile);

            char[] delimiters = { ' ', '\t', ';' };

            var M = Matrix<double>.Build;

            int x = 0;
            int y = 0;

            // The header is split without removing empty entries, so the counts must be separated
            // by a single delimiter; a count that fails to parse becomes 0.
            string[] col = sr.ReadLine().Split(delimiters);
            int.TryParse(col[0], out x);
            int.TryParse(col[1], out y);

            var Win = M.Dense(x, y);

            var winResult = ProcessMatrix(ref sr, ref Win, x, y);

            // Skips the line between blocks. A block that stopped on an error leaves its remaining
            // row lines unread, so later blocks are read from a shifted position; CountTrained
            // reports only the first error.
            sr.ReadLine();

            col = sr.ReadLine().Split(delimiters);
            int.TryParse(col[0], out x);
            int.TryParse(col[1], out y);

            var xM = M.Dense(x, y);

            var xResult = ProcessMatrix(ref sr, ref xM, x, y);

            sr.ReadLine();

            col = sr.ReadLine().Split(delimiters);
            int.TryParse(col[0], out x);
            int.TryParse(col[1], out y);

            var W = M.Dense(x, y);

            var WResult = ProcessMatrix(ref sr, ref W, x, y);

            sr.ReadLine();

            col = sr.ReadLine().Split(delimiters);
            int.TryParse(col[0], out x);
            int.TryParse(col[1], out y);

            var Wout = M.Dense(x, y);

            var WoutResult = ProcessMatrix(ref sr, ref Wout, x, y);

            sr.Close();

            // Only Win and W go into InitResults; x and Wout go into a TrainResults, which is
            // where CountTrained looks for them.
            InitResults initres = new InitResults(Win, W);

            return new LearnedData(new TrainResults(){x = xM, Wout = Wout }, initres, winResult, xResult, WResult, WoutResult);
        }

        /// <summary>
        /// Fills M row by row from the next rowcount lines and returns the zero-based row and
        /// column of the first missing or unparsable value, or -1, -1 when the whole matrix is
        /// filled; values past columncount on a line are ignored.
        /// </summary>
        private ErrorInfo ProcessMatrix(ref StreamReader sr, ref Matrix<double> M, int rowcount, int columncount)
        {
            // Copy of the current culture with a comma decimal separator, used as the fallback
            // number format.
            var customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ",";

            char[] delimiters = { ' ', '\t', ';' };

            for (int j = 0; j < rowcount; j++)
            {
                // Empty entries are removed, so repeated spaces or tabs between values are
                // accepted.
                string[] strs = sr.ReadLine().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                for (int k = 0; k < columncount; k++)
                {
                    double d = 0;

                    if (k >= strs.Length)
                    {
                        return new ErrorInfo(j, k);
                    }

                    // Invariant culture is tried first and the comma culture second: 0.25 parses
                    // at once, while 0,25 fails the invariant parse and yields 0.25 from the
                    // fallback.
                    if(!double.TryParse(strs[k], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    {
                        if (!double.TryParse(strs[k], NumberStyles.Float, customCulture, out d))
                        {
                            return new ErrorInfo(j, k);
                        }
                    }

                    // Cells before an error stay written, so M can be partly filled when an
                    // ErrorInfo is returned.
                    M[j, k] = d;
                }
            }

            // -1, -1 is the success value that CountTrained tests for.
            return new ErrorInfo(-1, -1);
        }
    }
}
