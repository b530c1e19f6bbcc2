/*
 * Drives the ESN window end to end. Each test fills the form's controls by name, clicks Start,
 * then checks the result window, the form's log and the csv files written under the output path.
 * Window sets a reservoir of 20, washout 10, training 200 and test 20 on a made data file, and
 * each test then picks a mode or option before Start. Start returns the newest result window, or
 * null where none opened. Dispose calls Helpers.CloseAll after every test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ESNWinFormsRP.Tests
{
    public class EsnWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder, and all output
        /// files share the prefix dir/out.
        /// </summary>
        private readonly string dir = Helpers.NewFolder();
        private readonly string output;

        public EsnWindowTests()
        {
            output = Path.Combine(dir, "out");
        }

        public void Dispose()
        {
            Helpers.CloseAll();
        }

        // The ESN window with small sizes on a made data file, shown so that its buttons can be clicked
        private CreateNewESNForm Window(int rows, int columns)
        {
            var form = new CreateNewESNForm();
            form.Show();
            Helpers.Find<TextBox>(form, "DataFiletextBox").Text = Helpers.DataFile(dir, rows, columns);
            Helpers.Find<TextBox>(form, "OutputFiletextBox").Text = output;
            Set(form, "ResSizeBox", 20);
            Set(form, "initBox", 10);
            Set(form, "trainBox", 200);
            // The 20 test steps match the 20 detail rows the tests expect.
            Set(form, "testBox", 20);
            // Input and output sizes follow the column count, so a two-column file gives two
            // inputs and two outputs.
            Set(form, "InSizeBox", columns);
            Set(form, "OutSizeBox", columns);
            return form;
        }

        private static void Set(Control form, string name, decimal value)
        {
            Helpers.Find<NumericUpDown>(form, name).Value = value;
        }

        private static void Check(Control form, string name)
        {
            Helpers.Find<CheckBox>(form, name).Checked = true;
        }

        private static void Mode(Control form, string name)
        {
            Helpers.Find<RadioButton>(form, name).Checked = true;
        }

        private static CreateNewESNResultForm Start(CreateNewESNForm form)
        {
            Helpers.Find<Button>(form, "StartButton").PerformClick();
            // Files are read right after this returns, so the tests rely on the run finishing
            // inside the click.
            return Application.OpenForms.OfType<CreateNewESNResultForm>().LastOrDefault();
        }

        private static double[][] DetailRows(string file)
        {
            // Skips the header and drops empty fields, so a trailing tab adds no column; numbers
            // must use '.', since they are parsed with the invariant culture.
            return File.ReadAllLines(file).Skip(1).Select(line => line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }

        [Fact]
        public void BenchmarkRunWritesTheCheckedMetricsAndEachTestStep()
        {
            CreateNewESNForm form = Window(300, 1);
            var metrics = Helpers.Find<CheckedListBox>(form, "MetricscheckedListBox");
            for (int i = 0; i < metrics.Items.Count; i++)
            {
                // Only MSE and RealDiff stay checked, so _out.csv should list those two, their
                // training counterparts, a blank line and the seeds row.
                metrics.SetItemChecked(i, (Metrics)metrics.Items[i] == Metrics.MSE || (Metrics)metrics.Items[i] == Metrics.RealDiff);
            }

            CreateNewESNResultForm results = Start(form);

            string[] lines = File.ReadAllLines(output + "_out.csv");
            Assert.Equal(new[] { "MSE", "TrainMSE", "RealDiff", "TrainRealDiff", "", "Random seeds" }, lines.Select(l => l.Split('\t')[0]));
            double mse = new EsnMath().CountMSE((Iteration)results.iterationList[0]);
            // The written MSE must equal EsnMath's value for the first iteration, rounded to 4
            // decimals.
            Assert.Equal(Math.Round(mse, 4), double.Parse(lines[0].Split('\t')[1], CultureInfo.InvariantCulture));
            Assert.Equal(20, DetailRows(output + "_outdetail.csv").Length);
            // No spectral radius is set here, so W is expected to be scaled until its largest
            // eigenvalue magnitude is 0.9.
            Assert.Equal(0.9, results.iterationList[0].W.Evd().EigenValues.AbsoluteMaximum().Magnitude, 9);

            Helpers.Find<CheckBox>(form, "TanhcheckBox").Checked = false;
            Helpers.Find<TextBox>(form, "SeedtextBox").Text = "7";
            Start(form);
            // With tanh off and seed 7, the real and predicted columns of the detail file must
            // still differ by at most 0.05 on average.
            Assert.InRange(DetailRows(output + "_outdetail.csv").Average(row => Math.Abs(row[0] - row[1])), 0, 0.05);
        }

        [Fact]
        public void ShortTermRunShowsItsProgressAndSteps()
        {
            CreateNewESNForm form = Window(300, 1);
            Mode(form, "ShortTermradioButton");
            Check(form, "RealOutputcheckBox");
            Helpers.Find<TextBox>(form, "SeedtextBox").Text = "7";

            // Keeps the predictions from a run with tanh, to compare with the same seed after tanh
            // is turned off.
            double[] withTanh = Start(form).iterationList[0].Y.Row(0).ToArray();
            Assert.True(DetailRows(output + "_outdetail.csv").Average(row => Math.Abs(row[0] - row[1])) < 0.01);

            // The progress entry reaches 100 %, and the log lists steps 0 to 19, one per test
            // step, each followed by " ; ".
            Assert.Equal("Iteration 1: 100.00 %", Helpers.Find<ListBox>(form, "IterationslistBox").Items[0]);
            Assert.StartsWith("0 ; 1 ; 2 ; ", Helpers.Find<TextBox>(form, "LogtextBox").Text);
            Assert.EndsWith("19 ; ", Helpers.Find<TextBox>(form, "LogtextBox").Text);

            Helpers.Find<CheckBox>(form, "TanhcheckBox").Checked = false;
            // Turning tanh off with the same seed must change the predictions and still keep the
            // error under 0.01.
            Assert.NotEqual(withTanh, Start(form).iterationList[0].Y.Row(0).ToArray());
            Assert.InRange(DetailRows(output + "_outdetail.csv").Average(row => Math.Abs(row[0] - row[1])), 0, 0.01);
        }

        [Fact]
        public void StopEndsAShortTermRunWithoutResults()
        {
            CreateNewESNForm form = Window(300, 1);
            Mode(form, "ShortTermradioButton");
            TextBox log = Helpers.Find<TextBox>(form, "LogtextBox");
            // The handler runs on every log change; clicking Stop once step 4 is logged ends the
            // run from inside it.
            log.TextChanged += (sender, e) =>
            {
                if (log.Text.EndsWith("4 ; "))
                {
                    Helpers.Find<Button>(form, "StopButton").PerformClick();
                }
            };

            // A stopped run opens no result window, logs no step after 4 and leaves isWorking
            // false.
            Assert.Null(Start(form));
            Assert.EndsWith("3 ; 4 ; ", log.Text);
            Assert.False(form.isWorking);
        }

        [Fact]
        public void LongTermRunPredictsEveryColumnAndUsesFeedback()
        {
            CreateNewESNForm twoColumns = Window(300, 2);
            Mode(twoColumns, "LongTermradioButton");
            string data = Path.Combine(dir, "data.txt");
            // The generated data.txt is rewritten with ',' in place of '.', and the run is still
            // expected to read it.
            File.WriteAllText(data, File.ReadAllText(data).Replace('.', ','));

            CreateNewESNResultForm results = Start(twoColumns);
            Assert.Equal(2, results.iterationList[0].Y.RowCount);
            // With two columns, every detail row has four fields.
            Assert.All(DetailRows(output + "_outdetail.csv"), row => Assert.Equal(4, row.Length));
            // Selecting a result entry comes before _test.csv and _train.csv are read, and the
            // rows of both files also need four fields.
            Helpers.Find<ListBox>(results, "TestResultslistBox").SelectedIndex = 0;
            Assert.All(DetailRows(output + "_test.csv").Concat(DetailRows(output + "_train.csv")), row => Assert.Equal(4, row.Length));

            var predictions = new double[3][];
            // All three runs use seed 7: run 0 has tanh without feedback, run 1 has tanh with
            // feedback, and run 2 has neither. Each must keep the error under 0.05, and feedback
            // and tanh must each change the predictions against run 0.
            for (int run = 0; run < 3; run++)
            {
                CreateNewESNForm form = Window(300, 1);
                Mode(form, "LongTermradioButton");
                Helpers.Find<TextBox>(form, "SeedtextBox").Text = "7";
                Helpers.Find<CheckBox>(form, "FBcheckBox").Checked = run == 1;
                Helpers.Find<CheckBox>(form, "TanhcheckBox").Checked = run != 2;
                predictions[run] = Start(form).iterationList[0].Y.Row(0).ToArray();
                Assert.InRange(DetailRows(output + "_outdetail.csv").Average(row => Math.Abs(row[0] - row[1])), 0, 0.05);
            }
            Assert.NotEqual(predictions[0], predictions[1]);
            Assert.NotEqual(predictions[0], predictions[2]);
        }

        [Fact]
        public void ForecastWithoutRealValuesWritesPredictionsOnly()
        {
            // No real values are needed, so 215 rows are enough; the detail file then has a header
            // without "Real values" and 20 single-field rows.
            CreateNewESNForm form = Window(215, 1);
            Check(form, "WithoutRealcheckBox");

            Start(form);

            string[] lines = File.ReadAllLines(output + "_outdetail.csv");
            Assert.DoesNotContain("Real values", lines[0]);
            Assert.All(DetailRows(output + "_outdetail.csv"), row => Assert.Single(row));
            Assert.Equal(20, lines.Length - 1);
        }

        [Fact]
        public void NormalizedRelativeDifferencesAreMappedBackToTheFileValues()
        {
            CreateNewESNForm form = Window(300, 1);
            Check(form, "NormalizationcheckBox");
            Check(form, "RelativeDiffcheckBox");

            Start(form);

            double[] file = File.ReadAllLines(Path.Combine(dir, "data.txt")).Skip(1)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            double[][] rows = DetailRows(output + "_outdetail.csv");
            for (int i = 0; i < 20; i++)
            {
                // After the header, row 200 + i + 1 of the file is the one-step-ahead real value
                // for test step i. With normalisation and relative differences, the first detail
                // column must be back in the file's units to 6 decimals.
                Assert.Equal(file[200 + i + 1], rows[i][0], 6);
            }
        }

        [Fact]
        public void GridSearchRunsOneIterationPerPairOfValues()
        {
            CreateNewESNForm form = Window(215, 1);
            Check(form, "GridSearchcheckBox");
            Check(form, "RealOutputcheckBox");
            Check(form, "WithoutRealcheckBox");
            Helpers.Find<ComboBox>(form, "SecondParamcomboBox").SelectedItem = "Leak rate";
            // Spectral radius from 0.8 to 0.9 and leak rate from 0.2 to 0.3, both in steps of 0.1,
            // give 2 × 2 = 4 iterations.
            Set(form, "FirstFromBox", 0.8m);
            Set(form, "FirstToBox", 0.9m);
            Set(form, "FirstStepBox", 0.1m);
            Set(form, "SecondFromBox", 0.2m);
            Set(form, "SecondToBox", 0.3m);
            Set(form, "SecondStepBox", 0.1m);

            CreateNewESNResultForm results = Start(form);

            string[] log = Helpers.Find<TextBox>(form, "LogtextBox").Lines.Where(l => l != "").ToArray();
            Assert.Equal(new[] { "1. Spectral radius = 0.8, Leak rate = 0.2", "2. Spectral radius = 0.8, Leak rate = 0.3",
                "3. Spectral radius = 0.9, Leak rate = 0.2", "4. Spectral radius = 0.9, Leak rate = 0.3" }, log);
            // The first parameter is the outer loop and the second the inner one, so the order is
            // (0.8, 0.2), (0.8, 0.3), (0.9, 0.2), (0.9, 0.3); every iteration keeps the
            // real-output option.
            Assert.Equal(new[] { 0.8, 0.8, 0.9, 0.9 }, results.iterationList.Select(it => it.spectral));
            Assert.Equal(new[] { 0.2, 0.3, 0.2, 0.3 }, results.iterationList.Select(it => it.leakRate));
            Assert.All(results.iterationList, it => Assert.True(it.useRealOutput));
        }

        [Fact]
        public void TrainedReservoirRunReusesTheSavedMatrices()
        {
            CreateNewESNForm first = Window(300, 1);
            Mode(first, "LongTermradioButton");
            BasicIteration trained = Start(first).iterationList[0];
            // Selecting the result entry comes before _reservoir.csv is loaded by the second
            // window.
            Helpers.Find<ListBox>(Application.OpenForms.OfType<CreateNewESNResultForm>().Last(), "TestResultslistBox").SelectedIndex = 0;

            CreateNewESNForm second = Window(300, 1);
            Check(second, "TrainedcheckBox");
            Helpers.Find<TextBox>(second, "TrainedFiletextBox").Text = output + "_reservoir.csv";
            // A different output prefix keeps this run's file names apart from the first run's.
            Helpers.Find<TextBox>(second, "OutputFiletextBox").Text = output + "2";
            BasicIteration it = Start(second).iterationList[0];

            Assert.True(it.isTrained);
            // Win, W and Wout must match the first run within 1e-9, and the predictions within the
            // looser 1e-6.
            Assert.True((it.Win - trained.Win).Enumerate().All(d => Math.Abs(d) < 1e-9));
            Assert.True((it.W - trained.W).Enumerate().All(d => Math.Abs(d) < 1e-9));
            Assert.True((it.Wout - trained.Wout).Enumerate().All(d => Math.Abs(d) < 1e-9));
            Assert.True((it.Y - trained.Y).Enumerate().All(d => Math.Abs(d) < 1e-6));
        }

        [Fact]
        public void TrainedReservoirWithABadFieldStopsTheRun()
        {
            CreateNewESNForm form = Window(300, 1);
            Check(form, "TrainedcheckBox");
            string reservoir = Path.Combine(dir, "bad_reservoir.csv");
            // The file has lines of two counts followed by rows of values, separated by empty
            // lines; the field "x1y" is not a number.
            File.WriteAllLines(reservoir, new[] { "2\t2", "0.1\t0.2", "x1y\t0.3", "", "1\t1", "0.5", "", "1\t1", "0.5", "", "1\t3", "0.1\t0.2\t0.3", "" });
            Helpers.Find<TextBox>(form, "TrainedFiletextBox").Text = reservoir;
            // The error message is modal: close it from a timer
            var closeMessage = new Timer { Interval = 200 };
            closeMessage.Tick += (sender, e) =>
            {
                foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error Detected in Input").ToList())
                {
                    message.Close();
                }
            };
            closeMessage.Start();

            // The failed load opens no result window and leaves the form idle, with Start enabled
            // again.
            Assert.Null(Start(form));
            closeMessage.Dispose();
            Assert.False(form.isWorking);
            Assert.True(Helpers.Find<Button>(form, "StartButton").Enabled);
        }
    }
}
