/*
 * Shows the results of a batch of ESN iterations and writes them to CSV files. The constructor
 * first undoes normalization and then relative differencing on every iteration's series and
 * outputs, before anything is drawn or measured. The first iteration's flags then decide whether
 * the training chart and list and the test chart and list are filled, and PrintResults writes the
 * summary and detail files. Picking a list entry overlays that iteration's first output row on the
 * matching chart, and picking a test entry also dumps its matrices and real-versus-predicted pairs
 * to files. A list position is used directly as the index into iterationList, so both lists must
 * stay in Its order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

namespace ESNWinFormsRP
{
    public class CreateNewESNResultForm : Form
    {
        /// <summary>
        /// Iterations in the order used by both list boxes; SelectedItem and SelectedTrainItem
        /// index this list by list position.
        /// </summary>
        public List<BasicIteration> iterationList { get; set; }
        public int testLen { get; set; }
        public int trainLen { get; set; }
        public string outfile { get; set; }
        /// <summary>
        /// Per-column bounds passed to InverseMap and to the real-value difference metrics.
        /// </summary>
        public List<double> max { get; set; }
        public List<double> min { get; set; }
        public bool useNormalization { get; set; }
        public bool useRelativeDiff { get; set; }
        public EsnMath math { get; set; }
        public MapAndProfit profit { get; set; }
        /// <summary>
        /// Decimal places Math.Round keeps for list entries and summary-file values, e.g. 0.123456
        /// becomes 0.1235.
        /// </summary>
        const int fracSize = 4;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// After DrawResult, series 0 is the expected test output and series 1, once an entry is
        /// picked, is the selected iteration.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label MSEValueLabel;
        private System.Windows.Forms.Label TotalTimeValue;
        private System.Windows.Forms.ListBox TestResultslistBox;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.ListBox TrainResultslistBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public CreateNewESNResultForm(int testLen, int trainLen, List<BasicIteration> Its, string outfile, 
                                      List<double> max, List<double> min, bool useNormalization, bool useRelativeDiff)
        {
            // The charts and list boxes must exist before the Draw methods below use them.
            InitializeComponent();
            math = new EsnMath();
            profit = new MapAndProfit();
            iterationList = Its;
            this.testLen = testLen;
            this.trainLen = trainLen;
            this.outfile = outfile;
            this.max = max;
            this.min = min;
            this.useNormalization = useNormalization;
            this.useRelativeDiff = useRelativeDiff;

            // data2 is mapped only once, on the first iteration, while data, Y and, for untrained
            // iterations, T_Y are mapped for every iteration. Normalization is undone before the
            // relative-difference step, so InverseDiffMap receives values already mapped back with
            // min and max.
            if (useNormalization)
            {
                Its[0].data2 = profit.InverseMap(Its[0].data2, Its[0].data2.Count, min, max);
                for (int i = 0; i < Its.Count; i++)
                {
                    Its[i].data = profit.InverseMap(Its[i].data, Its[i].data.Count, min, max);
                    Its[i].Y = profit.InverseMap(Its[i].Y, Its[i].Y.RowCount, min, max);

                    if (!Its[i].isTrained)
                        Its[i].T_Y = profit.InverseMap(Its[i].T_Y, Its[i].T_Y.RowCount, min, max);
                }
            }

            // data2 is rebuilt first because it supplies the anchors: T_Y starts from the first
            // iteration's data2 value at index initLen, and Y starts from the one at index
            // trainLen.
            if (useRelativeDiff)
            {
                Its[0].data2 = profit.InverseDiffMap(Its[0].data2);
                for (int i = 0; i < Its.Count; i++)
                {
                    Its[i].data = profit.InverseDiffMap(Its[i].data);
                    if (!Its[i].isTrained)
                        Its[i].T_Y = profit.InverseDiffMap(Its[i].T_Y, Its[0].data2[Its[0].initLen]);
                    Its[i].Y = profit.InverseDiffMap(Its[i].Y, Its[0].data2[trainLen]);
                }
            }

            // Only the first iteration's isTrained and WithoutRealValues flags decide which charts
            // are drawn; PrintResults runs in every case.
            if (!Its[0].isTrained)
            {
                DrawResultTraining(trainLen, iterationList);
            }
            if (!Its[0].WithoutRealValues)
            {
                DrawResult(testLen, trainLen, Its);
            }

            PrintResults(Its);            
        }

        /// <summary>
        /// Метод для создания графика тестовых результатов.
        /// </summary>
        /// <param name="testLen">Размер тестовой части.</param>
        /// <param name="trainLen">Размер тренировочной части.</param>
        /// <param name="Its">Список итераций.</param>
        public void DrawResult(int testLen, int trainLen, List<BasicIteration> Its)
        {
            // Clearing also removes the designer's placeholder series, so the expected series
            // becomes index 0, and SelectedItem only ever replaces index 1.
            chart1.Series.Clear();
            Series expectedSeries = new Series
            {
                Name = "Expected Output",
                Color = Color.Green,
                IsVisibleInLegend = true,
                IsXValueIndexed = true,
                ChartType = SeriesChartType.Line
            };
            this.chart1.Series.Add(expectedSeries);

            // The expected curve is the testLen values that follow the training part, e.g.
            // trainLen 1000 and testLen 200 plot data[1000] through data[1199] at x 0 to 199.
            for (int i = 0; i < testLen; i++)
            {
                expectedSeries.Points.AddXY(i, Its[0].data[i + trainLen]);
            }

            this.chart1.Invalidate();

            int num = 1;
            // Each element is cast to Iteration, and entries such as '1.  0.0123' are numbered
            // from 1 in list order so that SelectedItem can map them back to Its.
            foreach (Iteration it in Its)
            {
                double mse = math.CountMSE(it);
                TestResultslistBox.Items.Add(num.ToString() + ".  " + Math.Round(mse, fracSize).ToString() + "\n");
                ++num;
            }
        }

        /// <summary>
        /// Follows the same pattern as DrawResult, but on chart2 with training MSE. The expected
        /// curve skips the first initLen values, e.g. trainLen 1000 and initLen 100 plot data[100]
        /// through data[999] at x 0 to 899.
        /// </summary>
        public void DrawResultTraining(int trainLen, List<BasicIteration> Its)
        {
            chart2.Series.Clear();
            Series expectedSeries = new Series
            {
                Name = "Expected Output - Training",
                Color = Color.Green,
                IsVisibleInLegend = true,
                IsXValueIndexed = true,
                ChartType = SeriesChartType.Line
            };
            this.chart2.Series.Add(expectedSeries);

            for (int i = 0; i < trainLen-Its[0].initLen; i++)
            {
                expectedSeries.Points.AddXY(i, Its[0].data[i + Its[0].initLen]);
            }

            this.chart2.Invalidate();

            int num = 1;
            foreach (Iteration it in Its)
            {
                double mse = math.CountMSETrain(it);
                TrainResultslistBox.Items.Add(num.ToString() + ".  " + Math.Round(mse, fracSize).ToString() + "\n");
                ++num;
            }
        }

        /// <summary>
        /// Метод для вывода результатов проведенных итераций в файл.
        /// </summary>
        /// <param name="Its">Список итераций.</param>
        private void PrintResults(List<BasicIteration> Its)
        {
            StreamWriter sw1, sw2;

            // If opening either file throws IOException, the method returns without writing
            // anything.
            try
            {
                sw1 = new StreamWriter(outfile + "_out.csv");
                sw2 = new StreamWriter(outfile + "_outdetail.csv");
            }
            catch (IOException)
            {
                return;
            }
            List<double> mse = new List<double>();
            List<double> mseTr = new List<double>();
            List<int> seeds = new List<int>();
            double sum_mse = 0, sum_simpleprofit = 0, sum_advprofit = 0, sum_realdiff = 0, sum_msetrain = 0,
                   stdev = 0, stdevTr = 0, sum_realdifftrain = 0, sum_correctdec = 0, sum_increase = 0,
                   sum_decrease = 0, sum_correctinc = 0, sum_mae = 0, sum_mape = 0, sum_mapetrain = 0, sum_maetrain = 0, sum_ape = 0, sum_apetrain = 0;

            // Test metrics and profit counts are summed only for iterations that have real values,
            // and training metrics only for untrained ones. Seeds are collected for every
            // iteration.
            foreach (Iteration it in Its)
            {
                if (!it.WithoutRealValues)
                {
                    double x = math.CountMSE(it);
                    sum_mse += x;
                    mse.Add(x);
                    sum_realdiff += math.CountRealValueDiff(min, max, it);
                    sum_mae += math.CountMAE(it);
                    sum_mape += math.CountMAPE(it);
                    sum_ape += math.CountAPE(it);
                    Profit pr = profit.CountSimpleProfit(it);
                    sum_simpleprofit += pr.earned;
                    sum_increase += pr.increase;
                    sum_decrease += pr.decrease;
                    sum_correctinc += pr.correct_increase;
                    sum_correctdec += pr.correct_decrease;
                    sum_advprofit += profit.CountAdvancedProfit(it);
                }

                if (!it.isTrained)
                {
                    double y = math.CountMSETrain(it);
                    sum_msetrain += y;
                    mseTr.Add(y);
                    sum_realdifftrain += math.CountRealValueDiffTrain(min, max, it);
                    sum_mapetrain += math.CountMAPETrain(it);
                    sum_maetrain += math.CountMAETrain(it);
                    sum_apetrain += math.CountAPETrain(it);
                }

                seeds.Add(it.seed);
            }


            // Every average divides by the full count n, so an iteration skipped above adds zero
            // but still counts. For example, with three iterations where only two have real
            // values, with test MSEs 0.2 and 0.4, avg_mse is 0.6 / 3 = 0.2.
            int n = Its.Count;
            double avg_mse = sum_mse / n,
                   avg_mae = sum_mae / n,
                   avg_mape = sum_mape / n,
                   avg_simpleprofit = sum_simpleprofit / n,
                   avg_advprofit = sum_advprofit / n,
                   avg_realdiff = sum_realdiff / n,
                   avg_msetrain = sum_msetrain / n,
                   avg_maetrain = sum_maetrain / n,
                   avg_mapetrain = sum_mapetrain / n,
                   avg_realdifftrain = sum_realdifftrain / n,
                   avg_increase = sum_increase / n,
                   avg_decrease = sum_decrease / n,
                   avg_correctinc = sum_correctinc / n,
                   avg_correctdec = sum_correctdec / n;
            // This second pass is needed because each spread uses the averages above. Each
            // iteration's term against the test and the training MSE average is summed, then
            // divided by n.
            foreach (Iteration it in Its)
            {
                stdev += math.CountStdDevOne(avg_mse, it);
                stdevTr += math.CountStdDevOne(avg_msetrain, it);
            }
            double avg_stddevtrain = stdevTr / n,
                   avg_stddev = stdev / n;

            BasicIteration first = Its[0];
            // The first iteration's metrics flags decide which summary lines appear; each line is
            // a name, a tab and the value rounded to fracSize places.
            if (first.metrics[Metrics.MSE])
            {
                sw1.WriteLine("MSE\t" + Math.Round(avg_mse, fracSize));
                sw1.WriteLine("TrainMSE\t" + Math.Round(avg_msetrain, fracSize));
            }
            if (first.metrics[Metrics.MAE])
            {
                sw1.WriteLine("MAE\t" + Math.Round(avg_mae, fracSize));
                sw1.WriteLine("TrainMAE\t" + Math.Round(avg_maetrain, fracSize));
            }
            if (first.metrics[Metrics.MAPE])
            {
                sw1.WriteLine("MAPE\t" + Math.Round(avg_mape, fracSize));
                sw1.WriteLine("TrainMAPE\t" + Math.Round(avg_mapetrain, fracSize));
            }
            if (first.metrics[Metrics.SimpleProfit])
            {
                sw1.WriteLine("simpleProfit\t" + Math.Round(avg_simpleprofit, fracSize));
            }
            if (first.metrics[Metrics.AdvancedProfit])
            {
                sw1.WriteLine("advProfit\t" + Math.Round(avg_advprofit, fracSize));
            }
            // Both averages share the divisor n, so the ratio equals the total correct increases
            // over the total increases, e.g. 6 of 10 gives 0.6. With no counted increases, the
            // double division yields NaN or infinity rather than throwing.
            if (first.metrics[Metrics.CorrectInc])
            {
                sw1.WriteLine("Correct increase\t" + Math.Round(avg_correctinc / avg_increase, fracSize));
            }
            if (first.metrics[Metrics.CorrectDec])
            {
                sw1.WriteLine("Correct decrease\t" + Math.Round(avg_correctdec / avg_decrease, fracSize));
            }
            if (first.metrics[Metrics.RealDiff])
            {
                sw1.WriteLine("RealDiff\t" + Math.Round(avg_realdiff, fracSize));
                sw1.WriteLine("TrainRealDiff\t" + Math.Round(avg_realdifftrain, fracSize));
            }
            if (first.metrics[Metrics.StdDev])
            {
                sw1.WriteLine("stddev\t" + Math.Round(avg_stddev, fracSize));
                sw1.WriteLine("stddevtrain\t" + Math.Round(avg_stddevtrain, fracSize));
            }
            // The first seed follows 'Random seeds' on the same line after two tabs, and each
            // later seed gets its own line starting with a tab.
            sw1.WriteLine("");
            sw1.Write("Random seeds\t");
            foreach (int item in seeds)
            {
                sw1.WriteLine("\t" + item);
            }

            sw1.Flush();
            sw1.Close();

            // The detail header has a 'Real values' cell padded with one tab per data2 column,
            // then, for each iteration, an 'Iteration k' cell padded with one tab per output row
            // of Y.
            if (!Its[0].WithoutRealValues)
            {
                sw2.Write("Real values");
                for (int i = 0; i < first.data2[0].Length; i++)
                {
                    sw2.Write('\t');
                }
            }

            for (int i = 0; i < Its.Count; i++)
            {
                sw2.Write("\tIteration " + (i + 1));
                for (int ii = 0; ii < first.Y.RowCount; ii++)
                {
                    sw2.Write('\t');
                }
            }
            sw2.WriteLine();

            // Each test step i gets one row: the real values from data2 row trainLen + i + 1, then
            // every iteration's outputs from column i of Y. Prediction i is therefore paired with
            // the value one row after trainLen + i.
            for (int i = 0; i < Its[0].testLen; i++)
            {
                if (!Its[0].WithoutRealValues)
                {
                    for (int ii = 0; ii < Its[0].data2[1].Length; ii++)
                    {
                        sw2.Write(Its[0].data2[trainLen + i + 1][ii] + "\t");
                    }
                }
                foreach (Iteration it in Its)
                {
                    for (int ii = 0; ii < it.Y.RowCount; ii++)
                    {
                        sw2.Write("\t" + it.Y[ii, i]);
                    }
                }
                sw2.WriteLine();
            }

            sw2.Flush();
            sw2.Close();
        }

        /// <summary>
        /// chart1 spans x 0 to 1335 and overlaps the test list at x 1155, so the list and its 'MSE'
        /// label are raised above it once the form is visible.
        /// </summary>
        private void CreateNewESNResultForm_Shown(object sender, EventArgs e)
        {
            TestResultslistBox.BringToFront();
            label1.BringToFront();
        }

        private void TestResultslistBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedItem();
        }

        /// <summary>
        /// Метод для вывода графика выбранной итерации на тестовой выборке и записи её данных в отдельные файлы. 
        /// </summary>
        private void SelectedItem()
        {
            // A cleared selection leaves the chart and files unchanged.
            if (TestResultslistBox.SelectedItem == null)
            {
                return;
            }

            string s = TestResultslistBox.SelectedItem.ToString();
            // FindString returns the first item starting with the selected text. Every item starts
            // with its own distinct number, so this is the selected position and therefore the
            // index into iterationList.
            int ind = TestResultslistBox.FindString(s);
            // Index 1 holds the previously selected iteration, so only one result curve is shown
            // beside the curve at index 0.
            if (chart1.Series.Count != 1)
            {
                chart1.Series.RemoveAt(1);
            }
            Series nss = new Series
            {
                Name = "ESN results on test data",
                Color = Color.Red,
                IsVisibleInLegend = true,
                IsXValueIndexed = true,
                ChartType = SeriesChartType.Line
            };
            this.chart1.Series.Add(nss);

            // Only output row 0 is plotted, over as many steps as the first iteration's Y has
            // columns.
            for (int i = 0; i < iterationList[0].Y.ColumnCount; i++)
            {
                nss.Points.AddXY(i, iterationList[ind].Y[0, i]);
            }

            // The test and train files use the text before the first dot of outfile, while the
            // reservoir file appends to the full name, e.g. 'results.txt' gives
            // 'results.txt_reservoir.csv', 'results_test.csv' and 'results_train.csv'. Each
            // selection overwrites all three.
            string[] outfileParts = outfile.Split('.');
            StreamWriter reservoir = new StreamWriter(outfile + "_reservoir.csv");
            StreamWriter test = new StreamWriter(outfileParts[0] + "_test.csv");
            StreamWriter train = new StreamWriter(outfileParts[0] + "_train.csv");
            BasicIteration it = iterationList[ind];

            // The matrices Win, x, W and Wout follow one another, each preceded by a
            // rows-tab-columns line and separated by a blank line, with every value followed by a
            // tab.
            reservoir.WriteLine(it.Win.RowCount + "\t" + it.Win.ColumnCount);
            for (int i = 0; i < it.Win.RowCount; ++i)
            {
                for (int j = 0; j < it.Win.ColumnCount; ++j)
                {
                    reservoir.Write(it.Win[i, j] + "\t");
                }
                reservoir.WriteLine();
            }

            reservoir.WriteLine();
            reservoir.WriteLine(it.x.RowCount + "\t" + it.x.ColumnCount);
            for (int i = 0; i < it.x.RowCount; ++i)
            {
                for (int j = 0; j < it.x.ColumnCount; ++j)
                {
                    reservoir.Write(it.x[i, j] + "\t");
                }
                reservoir.WriteLine();
            }

            reservoir.WriteLine();
            reservoir.WriteLine(it.W.RowCount + "\t" + it.W.ColumnCount);
            for (int i = 0; i < it.W.RowCount; ++i)
            {
                for (int j = 0; j < it.W.ColumnCount; ++j)
                {
                    reservoir.Write(it.W[i, j] + "\t");
                }
                reservoir.WriteLine();
            }

            reservoir.WriteLine();
            reservoir.WriteLine(it.Wout.RowCount + "\t" + it.Wout.ColumnCount);
            for (int i = 0; i < it.Wout.RowCount; ++i)
            {
                for (int j = 0; j < it.Wout.ColumnCount; ++j)
                {
                    reservoir.Write(it.Wout[i, j] + "\t");
                }
                reservoir.WriteLine();
            }
            reservoir.Close();

            // The reservoir file above uses the thread culture as it was. From here the decimal
            // separator is '.', and because the thread culture stays changed, later writes on this
            // thread, including the reservoir file on the next selection, also use '.'.
            CultureInfo customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = customCulture;
            String separator = "\t";
            // Each test row holds real and generated pairs for all outputs, e.g. two outputs give
            // r0, g0, r1, g1 separated by tabs. Real values come from data2 row trainLen + i + 1,
            // as in the detail file.
            for (int i = 0; i < it.testLen; ++i)
            {
                for (int j = 0; j < it.Y.RowCount; ++j)
                {
                    double realValue = it.data2[trainLen + i + 1][j];
                    double generatedValue = it.Y[j, i];
                    test.Write((j > 0 ? separator : "") + realValue + separator + generatedValue);
                }
                test.WriteLine();
            }

            test.Flush();
            test.Close();

            // For a trained iteration the train file is still created but stays empty; otherwise
            // training output column i is paired with data2 row initLen + 1 + i.
            if (!it.isTrained)
            {
                for (int i = 0; i < trainLen-it.initLen; ++i)
                {
                    for (int j = 0; j < it.T_Y.RowCount; ++j)
                    {
                        int initLen = it.initLen;
                        double realValue = it.data2[initLen+1 + i][j];
                        double generatedValue = it.T_Y[j, i];
                        train.Write((j > 0 ? separator : "") + realValue + separator + generatedValue);
                    }
                    train.WriteLine();
                }
            }
            train.Flush();
            train.Close();
        }

        private void TrainResultslistBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedTrainItem();
        }

        /// <summary>
        /// Метод для вывода графиков итераций на тренировочной выборке.
        /// </summary>
        private void SelectedTrainItem()
        {
            if (TrainResultslistBox.SelectedItem == null)
            {
                return;
            }

            // Uses the same lookup and series replacement as SelectedItem, but on chart2 with row
            // 0 of the training outputs T_Y; no files are written.
            string s = TrainResultslistBox.SelectedItem.ToString();
            int ind = TrainResultslistBox.FindString(s);
            if (chart2.Series.Count != 1)
            {
                chart2.Series.RemoveAt(1);
            }
            Series nss = new Series
            {
                Name = "ESN results on train data",
                Color = Color.Red,
                IsVisibleInLegend = true,
                IsXValueIndexed = true,
                ChartType = SeriesChartType.Line
            };
            this.chart2.Series.Add(nss);

            for (int i = 0; i < iterationList[0].T_Y.ColumnCount; i++)
            {
                nss.Points.AddXY(i, iterationList[ind].T_Y[0, i]);
            }
        }

        /// <summary>
        /// Метод для освобождения используемых ресурсов.
        /// </summary>
        /// <param name="disposing">Признак освобождения управляемых ресурсов.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then lets the base form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Метод для инициализации компонентов.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.MSEValueLabel = new System.Windows.Forms.Label();
            this.TotalTimeValue = new System.Windows.Forms.Label();
            this.TestResultslistBox = new System.Windows.Forms.ListBox();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TrainResultslistBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(1335, 500);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // MSEValueLabel
            // 
            this.MSEValueLabel.AutoSize = true;
            this.MSEValueLabel.Location = new System.Drawing.Point(1215, 207);
            this.MSEValueLabel.Name = "MSEValueLabel";
            this.MSEValueLabel.Size = new System.Drawing.Size(0, 17);
            this.MSEValueLabel.TabIndex = 2;
            // 
            // TotalTimeValue
            // 
            this.TotalTimeValue.AutoSize = true;
            this.TotalTimeValue.Location = new System.Drawing.Point(1253, 177);
            this.TotalTimeValue.Name = "TotalTimeValue";
            this.TotalTimeValue.Size = new System.Drawing.Size(0, 17);
            this.TotalTimeValue.TabIndex = 4;
            // 
            // TestResultslistBox
            // 
            this.TestResultslistBox.FormattingEnabled = true;
            this.TestResultslistBox.ItemHeight = 16;
            this.TestResultslistBox.Location = new System.Drawing.Point(1155, 106);
            this.TestResultslistBox.Name = "TestResultslistBox";
            this.TestResultslistBox.Size = new System.Drawing.Size(200, 340);
            this.TestResultslistBox.TabIndex = 6;
            this.TestResultslistBox.SelectedIndexChanged += new System.EventHandler(this.TestResultslistBox_SelectedIndexChanged);
            // 
            // chart2
            // 
            chartArea2.Name = "ChartArea1";
            chart2.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            chart2.Legends.Add(legend2);
            this.chart2.Location = new System.Drawing.Point(0, 543);
            this.chart2.Name = "chart2";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chart2.Series.Add(series2);
            this.chart2.Size = new System.Drawing.Size(1335, 500);
            this.chart2.TabIndex = 7;
            this.chart2.Text = "chart2";
            // 
            // TrainResultslistBox
            // 
            this.TrainResultslistBox.FormattingEnabled = true;
            this.TrainResultslistBox.ItemHeight = 16;
            this.TrainResultslistBox.Location = new System.Drawing.Point(1155, 633);
            this.TrainResultslistBox.Name = "TrainResultslistBox";
            this.TrainResultslistBox.Size = new System.Drawing.Size(200, 356);
            this.TrainResultslistBox.TabIndex = 8;
            this.TrainResultslistBox.SelectedIndexChanged += new System.EventHandler(this.TrainResultslistBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(1241, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "MSE";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label2.Location = new System.Drawing.Point(1241, 613);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "MSE";
            // 
            // CreateNewESNResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1393, 1055);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TrainResultslistBox);
            this.Controls.Add(this.chart2);
            this.Controls.Add(this.TestResultslistBox);
            this.Controls.Add(this.TotalTimeValue);
            this.Controls.Add(this.MSEValueLabel);
            this.Controls.Add(this.chart1);
            this.Name = "CreateNewESNResultForm";
            this.Text = "CreateNewESNResultForm";
            this.Shown += new System.EventHandler(this.CreateNewESNResultForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
