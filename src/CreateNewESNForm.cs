/*
 * Configures and runs a batch of reservoir-model iterations from one form. StartButton_Click reads
 * a numeric series from a file, can turn it into relative differences and then normalize it
 * through MapAndProfit, and builds one Iteration per run: either a fixed count or every point of a
 * one- or two-parameter grid. All of this runs on the UI thread. Each Iteration is handed this
 * form, and PrintText, UpdateListText and UpdateBar2 call Application.DoEvents, so the window
 * repaints and a Stop click can clear isWorking during a run. If the run is not stopped, the
 * iterations and any normalization bounds go to CreateNewESNResultForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace ESNWinFormsRP
{
    public class CreateNewESNForm : Form
    {
        /// <summary>
        /// Set true by StartButton_Click and cleared by Stop. It is the only cancel signal, and it
        /// is checked before each new Iteration is built.
        /// </summary>
        public bool isWorking;
        public CheckBox WithoutRealcheckBox;
        /// <summary>
        /// These three length boxes are read through Text, not Value, and are handed by ref to
        /// DataPreviewForm.
        /// </summary>
        private NumericUpDown initBox;
        private NumericUpDown trainBox;
        private NumericUpDown testBox;

        private System.ComponentModel.IContainer components = null;
        private Label DataFilelabel;
        private TextBox DataFiletextBox;
        private Button ChooseDataFileButton;
        private Button PreviewButton;
        private Label InitLenlabel;
        private Label TrainLenlabel;
        private Label TestLenlabel;
        private Label ResSizelabel;
        private NumericUpDown ResSizeBox;
        private Label LeakRatelabel;
        private NumericUpDown LeakRateBox;
        private Label SpectralRadiuslabel;
        private NumericUpDown SpectralRadiusBox;
        private Label ILBoundslabel;
        private NumericUpDown ILLowerBoundBox;
        private NumericUpDown ILUpperBoundBox;
        private Label RBoundslabel;
        private NumericUpDown RLowerBoundBox;
        private NumericUpDown RUpperBoundBox;
        private Label InSizelabel;
        private NumericUpDown InSizeBox;
        private Label OutSizelabel;
        private NumericUpDown OutSizeBox;
        private CheckBox FBcheckBox;
        private NumericUpDown FBLowerBoundBox;
        private NumericUpDown FBUpperBoundBox;
        private CheckBox TanhcheckBox;
        private Label Iterationslabel;
        private NumericUpDown IterationsBox;
        private Label Seedlabel;
        private TextBox SeedtextBox;
        private TextBox LogtextBox;
        private RadioButton BenchmarkradioButton;
        private RadioButton ShortTermradioButton;
        private RadioButton LongTermradioButton;
        private CheckBox RealOutputcheckBox;
        private CheckBox TrainedcheckBox;
        private TextBox TrainedFiletextBox;
        private Button ChooseTrainedFileButton;
        private CheckBox NormalizationcheckBox;
        private CheckBox RelativeDiffcheckBox;
        private Label OutputFilelabel;
        private TextBox OutputFiletextBox;
        private Button ChooseOutputFileButton;
        private Label Metricslabel;
        private CheckedListBox MetricscheckedListBox;
        private CheckBox GridSearchcheckBox;
        private Label FirstParamlabel;
        private ComboBox FirstParamcomboBox;
        private Label GridFromlabel;
        private Label GridTolabel;
        private Label GridSteplabel;
        private NumericUpDown FirstFromBox;
        private NumericUpDown FirstToBox;
        private NumericUpDown FirstStepBox;
        private Label SecondParamlabel;
        private ComboBox SecondParamcomboBox;
        private NumericUpDown SecondFromBox;
        private NumericUpDown SecondToBox;
        private NumericUpDown SecondStepBox;
        private Button StartButton;
        private Button StopButton;
        /// <summary>
        /// Holds one line per iteration, in the same order as the iterations list, so a list index
        /// also names its line.
        /// </summary>
        private ListBox IterationslistBox;
        /// <summary>
        /// progressBar1 counts iterations in the run. progressBar2 counts test steps: its maximum
        /// is the test length, NewIterationLine resets it and UpdateBar2 advances it.
        /// </summary>
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;
        /// <summary>
        /// One open dialog serves both the data-file and trained-file buttons.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        public MapAndProfit profit { get; set; }

        public CreateNewESNForm()
        {
            InitializeComponent();
            profit = new MapAndProfit();
            // Every Metrics value is listed and starts checked.
            foreach (Metrics metric in Enum.GetValues(typeof(Metrics)))
            {
                MetricscheckedListBox.Items.Add(metric, true);
            }
        }

        #region File Search
        private void ChooseDataFileButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataFiletextBox.Text = openFileDialog1.FileName;
            }
        }

        private void ChooseTrainedFileButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TrainedFiletextBox.Text = openFileDialog1.FileName;
            }
        }

        private void ChooseOutputFileButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OutputFiletextBox.Text = saveFileDialog1.FileName;
            }
        }
        #endregion

        private void PreviewButton_Click(object sender, EventArgs e)
        {
            // The preview dialog is modal. int.Parse throws if a box's Text is not an integer.
            new DataPreviewForm(int.Parse(initBox.Text), int.Parse(trainBox.Text), int.Parse(testBox.Text), DataFiletextBox.Text,
                ref testBox, ref trainBox, ref initBox).ShowDialog();
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            List<double[]> data = ReadData(DataFiletextBox.Text);
            // ReadData has already shown the error message when it returns null.
            if (data == null)
            {
                return;
            }

            // rows counts the header too: both mappings map rows - 1 rows
            int rows = data.Count + 1;
            // These stay null unless normalization runs, and are passed as null to the result
            // form.
            List<double> max = null;
            List<double> min = null;
            // Relative differences are taken first, so normalization bounds describe the
            // differenced series.
            if (RelativeDiffcheckBox.Checked)
            {
                data = profit.MapRelativeDiff(data, rows).data;
            }
            if (NormalizationcheckBox.Checked)
            {
                MappingResults mr = profit.Map(data, rows);
                data = mr.data;
                max = mr.maxmin.max;
                min = mr.maxmin.min;
            }

            // Under Mono a NumericUpDown's Value does not follow its Text, which DataPreviewForm sets
            int initLen = int.Parse(initBox.Text);
            int trainLen = int.Parse(trainBox.Text);
            int testLen = int.Parse(testBox.Text);
            // Builds a full map: each enum value is true exactly when its item is checked in the
            // list.
            var metrics = new Dictionary<Metrics, bool>();
            foreach (Metrics metric in Enum.GetValues(typeof(Metrics)))
            {
                metrics[metric] = MetricscheckedListBox.CheckedItems.Contains(metric);
            }
            // One Random is shared by every Iteration built in this run.
            var r = new Random();
            var iterations = new List<BasicIteration>();

            isWorking = true;
            // Start is disabled because DoEvents can handle new clicks while this handler is still
            // running.
            StartButton.Enabled = false;
            IterationslistBox.Items.Clear();
            LogtextBox.Clear();
            progressBar1.Value = 0;
            progressBar2.Maximum = testLen;

            if (GridSearchcheckBox.Checked)
            {
                string fst = FirstParamcomboBox.Text;
                string sec = SecondParamcomboBox.Text;
                List<decimal> firstValues = GridValues(FirstFromBox, FirstToBox, FirstStepBox);
                // An empty second parameter gives a single placeholder value, 0, so the inner loop
                // runs once per first value. With the default first grid of 0.8 to 1 step 0.1,
                // that is 3 iterations; a second grid of 0.1 to 0.3 step 0.1 makes it 3 × 3 = 9.
                List<decimal> secondValues = sec == "" ? new List<decimal> { 0 } : GridValues(SecondFromBox, SecondToBox, SecondStepBox);
                progressBar1.Maximum = firstValues.Count * secondValues.Count;

                foreach (decimal firstParam in firstValues)
                {
                    foreach (decimal secondParam in secondValues)
                    {
                        // break leaves only the inner loop, but every later pass of the outer loop
                        // also breaks at once, so no further Iteration is built.
                        if (!isWorking)
                        {
                            break;
                        }
                        PrintText((iterations.Count + 1) + ". " + fst + " = " + firstParam + (sec == "" ? "" : ", " + sec + " = " + secondParam) + Environment.NewLine);
                        // iterations.Count equals the number of list lines already added, so the
                        // new line's index matches the Iteration about to be added.
                        NewIterationLine(iterations.Count);
                        // This overload gets no trained-reservoir file, output file, seed or
                        // index, and its metrics are assigned after construction.
                        var it = new Iteration((int)ResSizeBox.Value, (double)LeakRateBox.Value, (double)ILLowerBoundBox.Value,
                            (double)ILUpperBoundBox.Value, (double)RLowerBoundBox.Value, (double)RUpperBoundBox.Value, data,
                            testLen, trainLen, initLen, (double)SpectralRadiusBox.Value, (int)InSizeBox.Value, (int)OutSizeBox.Value,
                            fst, (double)firstParam, sec, (double)secondParam,
                            FBcheckBox.Checked, (double)FBLowerBoundBox.Value, (double)FBUpperBoundBox.Value, ShortTermradioButton.Checked, LongTermradioButton.Checked,
                            r, TanhcheckBox.Checked, RealOutputcheckBox.Checked, this);
                        it.metrics = metrics;
                        iterations.Add(it);
                        progressBar1.PerformStep();
                    }
                }
            }
            else
            {
                progressBar1.Maximum = (int)IterationsBox.Value;
                // isWorking is checked before each Iteration is built; the Iteration count is the
                // index passed last.
                for (int i = 0; i < progressBar1.Maximum && isWorking; i++)
                {
                    NewIterationLine(i);
                    iterations.Add(new Iteration((int)ResSizeBox.Value, (double)LeakRateBox.Value, (double)ILLowerBoundBox.Value,
                        (double)ILUpperBoundBox.Value, (double)RLowerBoundBox.Value, (double)RUpperBoundBox.Value, data,
                        testLen, trainLen, initLen, (double)SpectralRadiusBox.Value, (int)InSizeBox.Value, (int)OutSizeBox.Value,
                        FBcheckBox.Checked, (double)FBLowerBoundBox.Value, (double)FBUpperBoundBox.Value, ShortTermradioButton.Checked, LongTermradioButton.Checked,
                        TrainedcheckBox.Checked, TrainedFiletextBox.Text,
                        r, TanhcheckBox.Checked, OutputFiletextBox.Text, RealOutputcheckBox.Checked, this, metrics, SeedtextBox.Text, i));
                    progressBar1.PerformStep();
                }
            }

            // A stopped run discards its iterations and shows no result form.
            if (isWorking)
            {
                new CreateNewESNResultForm(testLen, trainLen, iterations, OutputFiletextBox.Text, max, min,
                    NormalizationcheckBox.Checked, RelativeDiffcheckBox.Checked).Show();
            }
            isWorking = false;
            StartButton.Enabled = true;
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Reads the data file: a header line, then a row per time step; a stock quote row gives its Close field.
        /// </summary>
        private List<double[]> ReadData(string fileName)
        {
            StreamReader sr;
            try
            {
                sr = new StreamReader(fileName);
            }
            catch (IOException)
            {
                ErrorMessage("File not found");
                return null;
            }

            var clone = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // A copy of the current culture with a decimal comma, used as the fallback when
            // parsing.
            clone.NumberFormat.NumberDecimalSeparator = ",";
            char[] delimiters = new char[] { ' ', '\t', ',' };
            var data = new List<double[]>();
            string line = null;
            int lineNr = 0;

            sr.ReadLine();
            while ((line = sr.ReadLine()) != null)
            {
                lineNr++;
                // A comma splits a field unless the field is one number with a decimal comma
                string[] strs = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).SelectMany(field =>
                    double.TryParse(field, NumberStyles.Float, clone, out double number) ? new[] { field } : field.Split(delimiters, StringSplitOptions.RemoveEmptyEntries)).ToArray();
                // A row with five or more fields keeps only the fifth; "t,1,2,3,4.5,100" becomes
                // 4.5, and the unparsable "t" is never read. Rows with one to four fields keep
                // every column.
                if (strs.Length >= 5)
                {
                    strs = new string[] { strs[4] };
                }
                double[] row = new double[strs.Length];
                for (int i = 0; i < strs.Length; ++i)
                {
                    // The invariant culture is tried first, so "4.5" parses directly, while "1,5"
                    // fails there and succeeds with the comma culture.
                    if (!double.TryParse(strs[i], NumberStyles.Float, CultureInfo.InvariantCulture, out row[i]) &&
                        !double.TryParse(strs[i], NumberStyles.Float, clone, out row[i]))
                    {
                        sr.Close();
                        ErrorMessage("Invalid input file format on line " + lineNr);
                        return null;
                    }
                }
                if (row.Length > 0)
                {
                    data.Add(row);
                }
            }

            sr.Close();
            return data;
        }

        /// <summary>
        /// Lists from, from + step, and so on up to and including to. Decimal arithmetic keeps 0.8
        /// + 0.1 + 0.1 exactly equal to 1, so the end value is included. If from is greater than
        /// to, the list is empty. The step boxes have a minimum of 0.01, so the loop always moves
        /// forward.
        /// </summary>
        private static List<decimal> GridValues(NumericUpDown from, NumericUpDown to, NumericUpDown step)
        {
            var values = new List<decimal>();
            for (decimal value = from.Value; value <= to.Value; value += step.Value)
            {
                values.Add(value);
            }
            return values;
        }

        private void NewIterationLine(int index)
        {
            IterationslistBox.Items.Add("Iteration " + (index + 1));
            progressBar2.Value = 0;
        }

        public void UpdateListText(int index, string text)
        {
            // index must name a line already added by NewIterationLine. For example, (0, "93.5")
            // gives "Iteration 1: 93.5 %".
            IterationslistBox.Items[index] = "Iteration " + (index + 1) + ": " + text + " %";
            // Pumping messages here lets the window repaint and a Stop click reach
            // StopButton_Click while StartButton_Click is still running.
            Application.DoEvents();
        }

        public void PrintText(string text)
        {
            LogtextBox.AppendText(text);
            Application.DoEvents();
        }

        public void UpdateBar2()
        {
            progressBar2.PerformStep();
            Application.DoEvents();
        }

        public void Stop()
        {
            // Only clears the flag. The run ends the next time a loop checks it, so the Iteration
            // being built when Stop is clicked is not interrupted by this code.
            isWorking = false;
        }

        public void ErrorMessage(string message)
        {
            string caption = "Error Detected in Input";
            MessageBoxButtons buttons = MessageBoxButtons.OK;

            if (MessageBox.Show(message, caption, buttons) == DialogResult.Yes) Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the decimal(int[]) literals, the fourth int holds the scale in bits 16–23 and the
        /// sign in bit 31: {3,0,0,65536} is 0.3, {5,0,0,131072} is 0.05, {5,0,0,-2147418112} is
        /// -0.5, and {100,0,0,-2147483648} is -100. The second parameter's empty first item is the
        /// "none" choice that StartButton_Click tests for.
        /// </summary>
        private void InitializeComponent()
        {
            DataFilelabel = new Label();
            DataFiletextBox = new TextBox();
            ChooseDataFileButton = new Button();
            PreviewButton = new Button();
            InitLenlabel = new Label();
            initBox = new NumericUpDown();
            TrainLenlabel = new Label();
            trainBox = new NumericUpDown();
            TestLenlabel = new Label();
            testBox = new NumericUpDown();
            ResSizelabel = new Label();
            ResSizeBox = new NumericUpDown();
            LeakRatelabel = new Label();
            LeakRateBox = new NumericUpDown();
            SpectralRadiuslabel = new Label();
            SpectralRadiusBox = new NumericUpDown();
            ILBoundslabel = new Label();
            ILLowerBoundBox = new NumericUpDown();
            ILUpperBoundBox = new NumericUpDown();
            RBoundslabel = new Label();
            RLowerBoundBox = new NumericUpDown();
            RUpperBoundBox = new NumericUpDown();
            InSizelabel = new Label();
            InSizeBox = new NumericUpDown();
            OutSizelabel = new Label();
            OutSizeBox = new NumericUpDown();
            FBcheckBox = new CheckBox();
            FBLowerBoundBox = new NumericUpDown();
            FBUpperBoundBox = new NumericUpDown();
            TanhcheckBox = new CheckBox();
            Iterationslabel = new Label();
            IterationsBox = new NumericUpDown();
            Seedlabel = new Label();
            SeedtextBox = new TextBox();
            LogtextBox = new TextBox();
            BenchmarkradioButton = new RadioButton();
            ShortTermradioButton = new RadioButton();
            LongTermradioButton = new RadioButton();
            RealOutputcheckBox = new CheckBox();
            TrainedcheckBox = new CheckBox();
            TrainedFiletextBox = new TextBox();
            ChooseTrainedFileButton = new Button();
            NormalizationcheckBox = new CheckBox();
            RelativeDiffcheckBox = new CheckBox();
            WithoutRealcheckBox = new CheckBox();
            OutputFilelabel = new Label();
            OutputFiletextBox = new TextBox();
            ChooseOutputFileButton = new Button();
            Metricslabel = new Label();
            MetricscheckedListBox = new CheckedListBox();
            GridSearchcheckBox = new CheckBox();
            FirstParamlabel = new Label();
            FirstParamcomboBox = new ComboBox();
            GridFromlabel = new Label();
            GridTolabel = new Label();
            GridSteplabel = new Label();
            FirstFromBox = new NumericUpDown();
            FirstToBox = new NumericUpDown();
            FirstStepBox = new NumericUpDown();
            SecondParamlabel = new Label();
            SecondParamcomboBox = new ComboBox();
            SecondFromBox = new NumericUpDown();
            SecondToBox = new NumericUpDown();
            SecondStepBox = new NumericUpDown();
            StartButton = new Button();
            StopButton = new Button();
            IterationslistBox = new ListBox();
            progressBar1 = new ProgressBar();
            progressBar2 = new ProgressBar();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            SuspendLayout();
            //
            // DataFilelabel
            //
            DataFilelabel.AutoSize = true;
            DataFilelabel.Location = new Point(20, 23);
            DataFilelabel.Name = "DataFilelabel";
            DataFilelabel.TabIndex = 0;
            DataFilelabel.Text = "Data file";
            //
            // DataFiletextBox
            //
            DataFiletextBox.Location = new Point(130, 20);
            DataFiletextBox.Name = "DataFiletextBox";
            DataFiletextBox.Size = new Size(200, 22);
            DataFiletextBox.TabIndex = 1;
            DataFiletextBox.Text = "-- Choose File --";
            //
            // ChooseDataFileButton
            //
            ChooseDataFileButton.BackColor = SystemColors.ButtonFace;
            ChooseDataFileButton.Location = new Point(340, 16);
            ChooseDataFileButton.Name = "ChooseDataFileButton";
            ChooseDataFileButton.Size = new Size(75, 30);
            ChooseDataFileButton.TabIndex = 2;
            ChooseDataFileButton.Text = "Choose";
            ChooseDataFileButton.UseVisualStyleBackColor = false;
            ChooseDataFileButton.Click += new EventHandler(ChooseDataFileButton_Click);
            //
            // PreviewButton
            //
            PreviewButton.BackColor = SystemColors.ButtonFace;
            PreviewButton.Location = new Point(425, 16);
            PreviewButton.Name = "PreviewButton";
            PreviewButton.Size = new Size(75, 30);
            PreviewButton.TabIndex = 3;
            PreviewButton.Text = "Preview";
            PreviewButton.UseVisualStyleBackColor = false;
            PreviewButton.Click += new EventHandler(PreviewButton_Click);
            //
            // InitLenlabel
            //
            InitLenlabel.AutoSize = true;
            InitLenlabel.Location = new Point(20, 62);
            InitLenlabel.Name = "InitLenlabel";
            InitLenlabel.TabIndex = 4;
            InitLenlabel.Text = "Init length";
            //
            // initBox
            //
            initBox.Location = new Point(200, 60);
            initBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            initBox.Name = "initBox";
            initBox.Size = new Size(120, 22);
            initBox.TabIndex = 5;
            initBox.Value = new decimal(new int[] { 100, 0, 0, 0 });
            //
            // TrainLenlabel
            //
            TrainLenlabel.AutoSize = true;
            TrainLenlabel.Location = new Point(20, 92);
            TrainLenlabel.Name = "TrainLenlabel";
            TrainLenlabel.TabIndex = 6;
            TrainLenlabel.Text = "Train length";
            //
            // trainBox
            //
            trainBox.Location = new Point(200, 90);
            trainBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            trainBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            trainBox.Name = "trainBox";
            trainBox.Size = new Size(120, 22);
            trainBox.TabIndex = 7;
            trainBox.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            //
            // TestLenlabel
            //
            TestLenlabel.AutoSize = true;
            TestLenlabel.Location = new Point(20, 122);
            TestLenlabel.Name = "TestLenlabel";
            TestLenlabel.TabIndex = 8;
            TestLenlabel.Text = "Test length";
            //
            // testBox
            //
            testBox.Location = new Point(200, 120);
            testBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            testBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            testBox.Name = "testBox";
            testBox.Size = new Size(120, 22);
            testBox.TabIndex = 9;
            testBox.Value = new decimal(new int[] { 200, 0, 0, 0 });
            //
            // ResSizelabel
            //
            ResSizelabel.AutoSize = true;
            ResSizelabel.Location = new Point(20, 152);
            ResSizelabel.Name = "ResSizelabel";
            ResSizelabel.TabIndex = 10;
            ResSizelabel.Text = "Reservoir size";
            //
            // ResSizeBox
            //
            ResSizeBox.Location = new Point(200, 150);
            ResSizeBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            ResSizeBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ResSizeBox.Name = "ResSizeBox";
            ResSizeBox.Size = new Size(120, 22);
            ResSizeBox.TabIndex = 11;
            ResSizeBox.Value = new decimal(new int[] { 100, 0, 0, 0 });
            //
            // LeakRatelabel
            //
            LeakRatelabel.AutoSize = true;
            LeakRatelabel.Location = new Point(20, 182);
            LeakRatelabel.Name = "LeakRatelabel";
            LeakRatelabel.TabIndex = 12;
            LeakRatelabel.Text = "Leak rate";
            //
            // LeakRateBox
            //
            LeakRateBox.DecimalPlaces = 2;
            LeakRateBox.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            LeakRateBox.Location = new Point(200, 180);
            LeakRateBox.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            LeakRateBox.Name = "LeakRateBox";
            LeakRateBox.Size = new Size(120, 22);
            LeakRateBox.TabIndex = 13;
            LeakRateBox.Value = new decimal(new int[] { 3, 0, 0, 65536 });
            //
            // SpectralRadiuslabel
            //
            SpectralRadiuslabel.AutoSize = true;
            SpectralRadiuslabel.Location = new Point(20, 212);
            SpectralRadiuslabel.Name = "SpectralRadiuslabel";
            SpectralRadiuslabel.TabIndex = 14;
            SpectralRadiuslabel.Text = "Spectral radius";
            //
            // SpectralRadiusBox
            //
            SpectralRadiusBox.DecimalPlaces = 2;
            SpectralRadiusBox.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            SpectralRadiusBox.Location = new Point(200, 210);
            SpectralRadiusBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            SpectralRadiusBox.Name = "SpectralRadiusBox";
            SpectralRadiusBox.Size = new Size(120, 22);
            SpectralRadiusBox.TabIndex = 15;
            SpectralRadiusBox.Value = new decimal(new int[] { 9, 0, 0, 65536 });
            //
            // ILBoundslabel
            //
            ILBoundslabel.AutoSize = true;
            ILBoundslabel.Location = new Point(20, 242);
            ILBoundslabel.Name = "ILBoundslabel";
            ILBoundslabel.TabIndex = 16;
            ILBoundslabel.Text = "Input layer bounds";
            //
            // ILLowerBoundBox
            //
            ILLowerBoundBox.DecimalPlaces = 2;
            ILLowerBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            ILLowerBoundBox.Location = new Point(200, 240);
            ILLowerBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            ILLowerBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            ILLowerBoundBox.Name = "ILLowerBoundBox";
            ILLowerBoundBox.Size = new Size(60, 22);
            ILLowerBoundBox.TabIndex = 17;
            ILLowerBoundBox.Value = new decimal(new int[] { 5, 0, 0, -2147418112 });
            //
            // ILUpperBoundBox
            //
            ILUpperBoundBox.DecimalPlaces = 2;
            ILUpperBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            ILUpperBoundBox.Location = new Point(270, 240);
            ILUpperBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            ILUpperBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            ILUpperBoundBox.Name = "ILUpperBoundBox";
            ILUpperBoundBox.Size = new Size(60, 22);
            ILUpperBoundBox.TabIndex = 18;
            ILUpperBoundBox.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            //
            // RBoundslabel
            //
            RBoundslabel.AutoSize = true;
            RBoundslabel.Location = new Point(20, 272);
            RBoundslabel.Name = "RBoundslabel";
            RBoundslabel.TabIndex = 19;
            RBoundslabel.Text = "Reservoir bounds";
            //
            // RLowerBoundBox
            //
            RLowerBoundBox.DecimalPlaces = 2;
            RLowerBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            RLowerBoundBox.Location = new Point(200, 270);
            RLowerBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            RLowerBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            RLowerBoundBox.Name = "RLowerBoundBox";
            RLowerBoundBox.Size = new Size(60, 22);
            RLowerBoundBox.TabIndex = 20;
            RLowerBoundBox.Value = new decimal(new int[] { 5, 0, 0, -2147418112 });
            //
            // RUpperBoundBox
            //
            RUpperBoundBox.DecimalPlaces = 2;
            RUpperBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            RUpperBoundBox.Location = new Point(270, 270);
            RUpperBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            RUpperBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            RUpperBoundBox.Name = "RUpperBoundBox";
            RUpperBoundBox.Size = new Size(60, 22);
            RUpperBoundBox.TabIndex = 21;
            RUpperBoundBox.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            //
            // InSizelabel
            //
            InSizelabel.AutoSize = true;
            InSizelabel.Location = new Point(20, 302);
            InSizelabel.Name = "InSizelabel";
            InSizelabel.TabIndex = 22;
            InSizelabel.Text = "Input size";
            //
            // InSizeBox
            //
            InSizeBox.Location = new Point(200, 300);
            InSizeBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            InSizeBox.Name = "InSizeBox";
            InSizeBox.Size = new Size(120, 22);
            InSizeBox.TabIndex = 23;
            InSizeBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // OutSizelabel
            //
            OutSizelabel.AutoSize = true;
            OutSizelabel.Location = new Point(20, 332);
            OutSizelabel.Name = "OutSizelabel";
            OutSizelabel.TabIndex = 24;
            OutSizelabel.Text = "Output size";
            //
            // OutSizeBox
            //
            OutSizeBox.Location = new Point(200, 330);
            OutSizeBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            OutSizeBox.Name = "OutSizeBox";
            OutSizeBox.Size = new Size(120, 22);
            OutSizeBox.TabIndex = 25;
            OutSizeBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // FBcheckBox
            //
            FBcheckBox.AutoSize = true;
            FBcheckBox.Location = new Point(20, 362);
            FBcheckBox.Name = "FBcheckBox";
            FBcheckBox.TabIndex = 26;
            FBcheckBox.Text = "Feedback connections";
            //
            // FBLowerBoundBox
            //
            FBLowerBoundBox.DecimalPlaces = 2;
            FBLowerBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            FBLowerBoundBox.Location = new Point(200, 360);
            FBLowerBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            FBLowerBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            FBLowerBoundBox.Name = "FBLowerBoundBox";
            FBLowerBoundBox.Size = new Size(60, 22);
            FBLowerBoundBox.TabIndex = 27;
            FBLowerBoundBox.Value = new decimal(new int[] { 5, 0, 0, -2147418112 });
            //
            // FBUpperBoundBox
            //
            FBUpperBoundBox.DecimalPlaces = 2;
            FBUpperBoundBox.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            FBUpperBoundBox.Location = new Point(270, 360);
            FBUpperBoundBox.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            FBUpperBoundBox.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            FBUpperBoundBox.Name = "FBUpperBoundBox";
            FBUpperBoundBox.Size = new Size(60, 22);
            FBUpperBoundBox.TabIndex = 28;
            FBUpperBoundBox.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            //
            // TanhcheckBox
            //
            TanhcheckBox.AutoSize = true;
            TanhcheckBox.Checked = true;
            TanhcheckBox.Location = new Point(20, 392);
            TanhcheckBox.Name = "TanhcheckBox";
            TanhcheckBox.TabIndex = 29;
            TanhcheckBox.Text = "Use tanh";
            //
            // Iterationslabel
            //
            Iterationslabel.AutoSize = true;
            Iterationslabel.Location = new Point(20, 422);
            Iterationslabel.Name = "Iterationslabel";
            Iterationslabel.TabIndex = 30;
            Iterationslabel.Text = "Iterations";
            //
            // IterationsBox
            //
            IterationsBox.Location = new Point(200, 420);
            IterationsBox.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            IterationsBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            IterationsBox.Name = "IterationsBox";
            IterationsBox.Size = new Size(120, 22);
            IterationsBox.TabIndex = 31;
            IterationsBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // Seedlabel
            //
            Seedlabel.AutoSize = true;
            Seedlabel.Location = new Point(20, 452);
            Seedlabel.Name = "Seedlabel";
            Seedlabel.TabIndex = 32;
            Seedlabel.Text = "Seed";
            //
            // SeedtextBox
            //
            SeedtextBox.Location = new Point(200, 450);
            SeedtextBox.Name = "SeedtextBox";
            SeedtextBox.Size = new Size(120, 22);
            SeedtextBox.TabIndex = 33;
            SeedtextBox.Text = "";
            //
            // LogtextBox
            //
            LogtextBox.Location = new Point(20, 485);
            LogtextBox.Multiline = true;
            LogtextBox.Name = "LogtextBox";
            LogtextBox.ScrollBars = ScrollBars.Vertical;
            LogtextBox.Size = new Size(320, 120);
            LogtextBox.TabIndex = 34;
            //
            // BenchmarkradioButton
            //
            BenchmarkradioButton.AutoSize = true;
            BenchmarkradioButton.Checked = true;
            BenchmarkradioButton.Location = new Point(360, 60);
            BenchmarkradioButton.Name = "BenchmarkradioButton";
            BenchmarkradioButton.TabIndex = 35;
            BenchmarkradioButton.Text = "Benchmark";
            //
            // ShortTermradioButton
            //
            ShortTermradioButton.AutoSize = true;
            ShortTermradioButton.Location = new Point(360, 90);
            ShortTermradioButton.Name = "ShortTermradioButton";
            ShortTermradioButton.TabIndex = 36;
            ShortTermradioButton.Text = "Short-term";
            //
            // LongTermradioButton
            //
            LongTermradioButton.AutoSize = true;
            LongTermradioButton.Location = new Point(360, 120);
            LongTermradioButton.Name = "LongTermradioButton";
            LongTermradioButton.TabIndex = 37;
            LongTermradioButton.Text = "Long-term";
            //
            // RealOutputcheckBox
            //
            RealOutputcheckBox.AutoSize = true;
            RealOutputcheckBox.Location = new Point(360, 150);
            RealOutputcheckBox.Name = "RealOutputcheckBox";
            RealOutputcheckBox.TabIndex = 38;
            RealOutputcheckBox.Text = "Use real output";
            //
            // TrainedcheckBox
            //
            TrainedcheckBox.AutoSize = true;
            TrainedcheckBox.Location = new Point(360, 180);
            TrainedcheckBox.Name = "TrainedcheckBox";
            TrainedcheckBox.TabIndex = 39;
            TrainedcheckBox.Text = "Trained reservoir";
            //
            // TrainedFiletextBox
            //
            TrainedFiletextBox.Location = new Point(360, 210);
            TrainedFiletextBox.Name = "TrainedFiletextBox";
            TrainedFiletextBox.Size = new Size(190, 22);
            TrainedFiletextBox.TabIndex = 40;
            TrainedFiletextBox.Text = "-- Choose File --";
            //
            // ChooseTrainedFileButton
            //
            ChooseTrainedFileButton.BackColor = SystemColors.ButtonFace;
            ChooseTrainedFileButton.Location = new Point(560, 206);
            ChooseTrainedFileButton.Name = "ChooseTrainedFileButton";
            ChooseTrainedFileButton.Size = new Size(75, 30);
            ChooseTrainedFileButton.TabIndex = 41;
            ChooseTrainedFileButton.Text = "Choose";
            ChooseTrainedFileButton.UseVisualStyleBackColor = false;
            ChooseTrainedFileButton.Click += new EventHandler(ChooseTrainedFileButton_Click);
            //
            // NormalizationcheckBox
            //
            NormalizationcheckBox.AutoSize = true;
            NormalizationcheckBox.Location = new Point(360, 250);
            NormalizationcheckBox.Name = "NormalizationcheckBox";
            NormalizationcheckBox.TabIndex = 42;
            NormalizationcheckBox.Text = "Normalization";
            //
            // RelativeDiffcheckBox
            //
            RelativeDiffcheckBox.AutoSize = true;
            RelativeDiffcheckBox.Location = new Point(360, 280);
            RelativeDiffcheckBox.Name = "RelativeDiffcheckBox";
            RelativeDiffcheckBox.TabIndex = 43;
            RelativeDiffcheckBox.Text = "Relative difference";
            //
            // WithoutRealcheckBox
            //
            WithoutRealcheckBox.AutoSize = true;
            WithoutRealcheckBox.Location = new Point(360, 310);
            WithoutRealcheckBox.Name = "WithoutRealcheckBox";
            WithoutRealcheckBox.TabIndex = 44;
            WithoutRealcheckBox.Text = "Without real values";
            //
            // OutputFilelabel
            //
            OutputFilelabel.AutoSize = true;
            OutputFilelabel.Location = new Point(360, 345);
            OutputFilelabel.Name = "OutputFilelabel";
            OutputFilelabel.TabIndex = 45;
            OutputFilelabel.Text = "Output file";
            //
            // OutputFiletextBox
            //
            OutputFiletextBox.Location = new Point(360, 365);
            OutputFiletextBox.Name = "OutputFiletextBox";
            OutputFiletextBox.Size = new Size(190, 22);
            OutputFiletextBox.TabIndex = 46;
            OutputFiletextBox.Text = "output";
            //
            // ChooseOutputFileButton
            //
            ChooseOutputFileButton.BackColor = SystemColors.ButtonFace;
            ChooseOutputFileButton.Location = new Point(560, 361);
            ChooseOutputFileButton.Name = "ChooseOutputFileButton";
            ChooseOutputFileButton.Size = new Size(75, 30);
            ChooseOutputFileButton.TabIndex = 47;
            ChooseOutputFileButton.Text = "Choose";
            ChooseOutputFileButton.UseVisualStyleBackColor = false;
            ChooseOutputFileButton.Click += new EventHandler(ChooseOutputFileButton_Click);
            //
            // Metricslabel
            //
            Metricslabel.AutoSize = true;
            Metricslabel.Location = new Point(360, 400);
            Metricslabel.Name = "Metricslabel";
            Metricslabel.TabIndex = 48;
            Metricslabel.Text = "Metrics";
            //
            // MetricscheckedListBox
            //
            MetricscheckedListBox.CheckOnClick = true;
            MetricscheckedListBox.Location = new Point(360, 420);
            MetricscheckedListBox.Name = "MetricscheckedListBox";
            MetricscheckedListBox.Size = new Size(190, 185);
            MetricscheckedListBox.TabIndex = 49;
            //
            // GridSearchcheckBox
            //
            GridSearchcheckBox.AutoSize = true;
            GridSearchcheckBox.Location = new Point(680, 20);
            GridSearchcheckBox.Name = "GridSearchcheckBox";
            GridSearchcheckBox.TabIndex = 50;
            GridSearchcheckBox.Text = "Grid search";
            //
            // FirstParamlabel
            //
            FirstParamlabel.AutoSize = true;
            FirstParamlabel.Location = new Point(680, 50);
            FirstParamlabel.Name = "FirstParamlabel";
            FirstParamlabel.TabIndex = 51;
            FirstParamlabel.Text = "First parameter";
            //
            // FirstParamcomboBox
            //
            FirstParamcomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            FirstParamcomboBox.Items.AddRange(new object[] { "Spectral radius", "Leak rate", "Reservoir size", "Input layer bounds" });
            FirstParamcomboBox.Location = new Point(680, 70);
            FirstParamcomboBox.Name = "FirstParamcomboBox";
            FirstParamcomboBox.Size = new Size(240, 24);
            FirstParamcomboBox.TabIndex = 52;
            FirstParamcomboBox.SelectedIndex = 0;
            //
            // GridFromlabel
            //
            GridFromlabel.AutoSize = true;
            GridFromlabel.Location = new Point(680, 100);
            GridFromlabel.Name = "GridFromlabel";
            GridFromlabel.TabIndex = 53;
            GridFromlabel.Text = "From";
            //
            // GridTolabel
            //
            GridTolabel.AutoSize = true;
            GridTolabel.Location = new Point(760, 100);
            GridTolabel.Name = "GridTolabel";
            GridTolabel.TabIndex = 54;
            GridTolabel.Text = "To";
            //
            // GridSteplabel
            //
            GridSteplabel.AutoSize = true;
            GridSteplabel.Location = new Point(840, 100);
            GridSteplabel.Name = "GridSteplabel";
            GridSteplabel.TabIndex = 55;
            GridSteplabel.Text = "Step";
            //
            // FirstFromBox
            //
            FirstFromBox.DecimalPlaces = 2;
            FirstFromBox.Location = new Point(680, 120);
            FirstFromBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            FirstFromBox.Name = "FirstFromBox";
            FirstFromBox.Size = new Size(70, 22);
            FirstFromBox.TabIndex = 56;
            FirstFromBox.Value = new decimal(new int[] { 8, 0, 0, 65536 });
            //
            // FirstToBox
            //
            FirstToBox.DecimalPlaces = 2;
            FirstToBox.Location = new Point(760, 120);
            FirstToBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            FirstToBox.Name = "FirstToBox";
            FirstToBox.Size = new Size(70, 22);
            FirstToBox.TabIndex = 57;
            FirstToBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // FirstStepBox
            //
            FirstStepBox.DecimalPlaces = 2;
            FirstStepBox.Location = new Point(840, 120);
            FirstStepBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            FirstStepBox.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            FirstStepBox.Name = "FirstStepBox";
            FirstStepBox.Size = new Size(70, 22);
            FirstStepBox.TabIndex = 58;
            FirstStepBox.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            //
            // SecondParamlabel
            //
            SecondParamlabel.AutoSize = true;
            SecondParamlabel.Location = new Point(680, 155);
            SecondParamlabel.Name = "SecondParamlabel";
            SecondParamlabel.TabIndex = 59;
            SecondParamlabel.Text = "Second parameter";
            //
            // SecondParamcomboBox
            //
            SecondParamcomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            SecondParamcomboBox.Items.AddRange(new object[] { "", "Spectral radius", "Leak rate", "Reservoir size", "Input layer bounds" });
            SecondParamcomboBox.Location = new Point(680, 175);
            SecondParamcomboBox.Name = "SecondParamcomboBox";
            SecondParamcomboBox.Size = new Size(240, 24);
            SecondParamcomboBox.TabIndex = 60;
            SecondParamcomboBox.SelectedIndex = 0;
            //
            // SecondFromBox
            //
            SecondFromBox.DecimalPlaces = 2;
            SecondFromBox.Location = new Point(680, 205);
            SecondFromBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            SecondFromBox.Name = "SecondFromBox";
            SecondFromBox.Size = new Size(70, 22);
            SecondFromBox.TabIndex = 61;
            SecondFromBox.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            //
            // SecondToBox
            //
            SecondToBox.DecimalPlaces = 2;
            SecondToBox.Location = new Point(760, 205);
            SecondToBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            SecondToBox.Name = "SecondToBox";
            SecondToBox.Size = new Size(70, 22);
            SecondToBox.TabIndex = 62;
            SecondToBox.Value = new decimal(new int[] { 3, 0, 0, 65536 });
            //
            // SecondStepBox
            //
            SecondStepBox.DecimalPlaces = 2;
            SecondStepBox.Location = new Point(840, 205);
            SecondStepBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            SecondStepBox.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            SecondStepBox.Name = "SecondStepBox";
            SecondStepBox.Size = new Size(70, 22);
            SecondStepBox.TabIndex = 63;
            SecondStepBox.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            //
            // StartButton
            //
            StartButton.BackColor = SystemColors.ButtonFace;
            StartButton.Location = new Point(680, 250);
            StartButton.Name = "StartButton";
            StartButton.Size = new Size(120, 50);
            StartButton.TabIndex = 64;
            StartButton.Text = "Start";
            StartButton.UseVisualStyleBackColor = false;
            StartButton.Click += new EventHandler(StartButton_Click);
            //
            // StopButton
            //
            StopButton.BackColor = SystemColors.ButtonFace;
            StopButton.Location = new Point(810, 250);
            StopButton.Name = "StopButton";
            StopButton.Size = new Size(120, 50);
            StopButton.TabIndex = 65;
            StopButton.Text = "Stop";
            StopButton.UseVisualStyleBackColor = false;
            StopButton.Click += new EventHandler(StopButton_Click);
            //
            // IterationslistBox
            //
            IterationslistBox.FormattingEnabled = true;
            IterationslistBox.ItemHeight = 16;
            IterationslistBox.Location = new Point(680, 320);
            IterationslistBox.Name = "IterationslistBox";
            IterationslistBox.Size = new Size(250, 228);
            IterationslistBox.TabIndex = 66;
            //
            // progressBar1
            //
            progressBar1.Location = new Point(20, 615);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(910, 20);
            progressBar1.Step = 1;
            progressBar1.TabIndex = 67;
            //
            // progressBar2
            //
            progressBar2.Location = new Point(20, 645);
            progressBar2.Name = "progressBar2";
            progressBar2.Size = new Size(910, 20);
            progressBar2.Step = 1;
            progressBar2.TabIndex = 68;
            //
            // saveFileDialog1
            //
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*)| *";
            //
            // CreateNewESNForm
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(950, 680);
            Controls.Add(DataFilelabel);
            Controls.Add(DataFiletextBox);
            Controls.Add(ChooseDataFileButton);
            Controls.Add(PreviewButton);
            Controls.Add(InitLenlabel);
            Controls.Add(initBox);
            Controls.Add(TrainLenlabel);
            Controls.Add(trainBox);
            Controls.Add(TestLenlabel);
            Controls.Add(testBox);
            Controls.Add(ResSizelabel);
            Controls.Add(ResSizeBox);
            Controls.Add(LeakRatelabel);
            Controls.Add(LeakRateBox);
            Controls.Add(SpectralRadiuslabel);
            Controls.Add(SpectralRadiusBox);
            Controls.Add(ILBoundslabel);
            Controls.Add(ILLowerBoundBox);
            Controls.Add(ILUpperBoundBox);
            Controls.Add(RBoundslabel);
            Controls.Add(RLowerBoundBox);
            Controls.Add(RUpperBoundBox);
            Controls.Add(InSizelabel);
            Controls.Add(InSizeBox);
            Controls.Add(OutSizelabel);
            Controls.Add(OutSizeBox);
            Controls.Add(FBcheckBox);
            Controls.Add(FBLowerBoundBox);
            Controls.Add(FBUpperBoundBox);
            Controls.Add(TanhcheckBox);
            Controls.Add(Iterationslabel);
            Controls.Add(IterationsBox);
            Controls.Add(Seedlabel);
            Controls.Add(SeedtextBox);
            Controls.Add(LogtextBox);
            Controls.Add(BenchmarkradioButton);
            Controls.Add(ShortTermradioButton);
            Controls.Add(LongTermradioButton);
            Controls.Add(RealOutputcheckBox);
            Controls.Add(TrainedcheckBox);
            Controls.Add(TrainedFiletextBox);
            Controls.Add(ChooseTrainedFileButton);
            Controls.Add(NormalizationcheckBox);
            Controls.Add(RelativeDiffcheckBox);
            Controls.Add(WithoutRealcheckBox);
            Controls.Add(OutputFilelabel);
            Controls.Add(OutputFiletextBox);
            Controls.Add(ChooseOutputFileButton);
            Controls.Add(Metricslabel);
            Controls.Add(MetricscheckedListBox);
            Controls.Add(GridSearchcheckBox);
            Controls.Add(FirstParamlabel);
            Controls.Add(FirstParamcomboBox);
            Controls.Add(GridFromlabel);
            Controls.Add(GridTolabel);
            Controls.Add(GridSteplabel);
            Controls.Add(FirstFromBox);
            Controls.Add(FirstToBox);
            Controls.Add(FirstStepBox);
            Controls.Add(SecondParamlabel);
            Controls.Add(SecondParamcomboBox);
            Controls.Add(SecondFromBox);
            Controls.Add(SecondToBox);
            Controls.Add(SecondStepBox);
            Controls.Add(StartButton);
            Controls.Add(StopButton);
            Controls.Add(IterationslistBox);
            Controls.Add(progressBar1);
            Controls.Add(progressBar2);
            Name = "CreateNewESNForm";
            Text = "CreateNewESNForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
