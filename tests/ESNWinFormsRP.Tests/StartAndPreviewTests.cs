/*
 * Drives the Windows Forms windows directly: the start window's buttons must open the ESN and
 * profit windows, and the data preview must plot every row, write dragged split lines as whole
 * numbers into the caller's boxes, and read decimal commas the same as points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace ESNWinFormsRP.Tests
{
    public class StartAndPreviewTests : IDisposable
    {
        /// <summary>
        /// xUnit calls Dispose after each test, closing every open form so the next test's window
        /// counts start from none.
        /// </summary>
        public void Dispose()
        {
            Helpers.CloseAll();
        }

        [Fact]
        public void StartWindowButtonsOpenTheEsnAndProfitWindows()
        {
            var start = new Form1();
            start.Show();

            Helpers.Find<Button>(start, "CreateNewESNButton").PerformClick();
            Helpers.Find<Button>(start, "EvaluateProfitButton").PerformClick();

            Assert.Single(Application.OpenForms.OfType<CreateNewESNForm>());
            Assert.Single(Application.OpenForms.OfType<EvaluateProfitForm>());
        }

        [Fact]
        public void PreviewDrawsEachRowAndSaveWritesTheMovedLines()
        {
            string file = Helpers.DataFile(Helpers.NewFolder(), 60, 1);
            NumericUpDown testBox = new NumericUpDown(), trainBox = new NumericUpDown(), initBox = new NumericUpDown();
            var preview = new DataPreviewForm(10, 40, 10, file, ref testBox, ref trainBox, ref initBox);
            preview.Show();

            // Line positions 5.4 and 45.2 are saved as 5 and 45, and the test box then gets 14 for
            // the 60-row file.
            preview.init_train.X = 5.4;
            preview.train_test.X = 45.2;
            Helpers.Find<Button>(preview, "SaveButton").PerformClick();

            Assert.Equal(60, preview.preview.Series[0].Points.Count);
            Assert.Equal("5", initBox.Text);
            Assert.Equal("45", trainBox.Text);
            Assert.Equal("14", testBox.Text);

            // The same file with a decimal comma draws the same values
            string commaFile = Path.Combine(Path.GetDirectoryName(file), "comma.txt");
            // The header holds no dot, so only the number separators change.
            File.WriteAllText(commaFile, File.ReadAllText(file).Replace('.', ','));
            var commaPreview = new DataPreviewForm(10, 40, 10, commaFile, ref testBox, ref trainBox, ref initBox);
            Assert.Equal(Values(preview), Values(commaPreview));
        }

        // The stand-in chart keeps its points to itself
        private static List<PointF> Values(DataPreviewForm preview)
        {
            // The private values list of DataPointCollection is read by reflection so both
            // previews' plotted points can be compared.
            return (List<PointF>)typeof(DataPointCollection).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(preview.preview.Series[0].Points);
        }
    }
}
