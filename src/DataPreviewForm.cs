/*
 * Previews a data file as a line chart and lets the user pick split points by dragging two
 * vertical lines. DrawChart skips a header line, reads up to initLen + trainLen + testLen lines,
 * plots one number from each non-empty line, and adds a red init line and a green train line. The
 * Save button then writes the truncated line positions, and the remaining test length, back into
 * the caller's three NumericUpDown boxes. If reading fails, an error box is shown, the lines are
 * never created and Save just closes the form.
 */
using System;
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
    public class DataPreviewForm : Form
    {
        /// <summary>
        /// Set to chart1 only after a successful draw; SaveButton_Click reads its point count.
        /// </summary>
        public Chart preview;
        /// <summary>
        /// Draggable line marking the end of the init part; it stays null when DrawChart stops
        /// early, and SaveButton_Click checks for that.
        /// </summary>
        public VerticalLineAnnotation init_train;
        public VerticalLineAnnotation train_test;
        public int initLen { get; set; }
        public int trainLen { get; set; }
        public int testLen { get; set; }
        public NumericUpDown trainBox;
        /// <summary>
        /// These are the caller's own controls, so Save writes the chosen sizes straight into them.
        /// </summary>
        public NumericUpDown testBox;
        public NumericUpDown initBox;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button SaveButton;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="initLen">Размер начальной выборки.</param>
        /// <param name="trainLen">Размер тренировочной выборки.</param>
        /// <param name="testLen">Размер тестовой выборки.</param>
        /// <param name="fileName">Имя файла.</param>
        /// <param name="testBox">Текстовое поле для размера тестовой выборки.</param>
        /// <param name="trainBox">Текстовое поле для размера тренировочной выборки.</param>
        /// <param name="initBox">Текстовое поле для размера начальной выборки.</param>
        public DataPreviewForm(int initLen, int trainLen, int testLen, string fileName,
            ref NumericUpDown testBox, ref NumericUpDown trainBox, ref NumericUpDown initBox)
        {
            this.trainBox = trainBox;
            this.testBox = testBox;
            this.initBox = initBox;
            this.initLen = initLen;
            this.trainLen = trainLen;
            this.testLen = testLen;
            // chart1 is created here, so this must run before DrawChart.
            this.InitializeComponent();
            DrawChart(initLen, testLen, trainLen, fileName);
        }

        /// <summary>
        /// Метод для отрисовки графика данных.
        /// </summary>
        /// <param name="initLen">Размер начальной выборки.</param>
        /// <param name="testLen">Размер тестовой выборки.</param>
        /// <param name="trainLen">Размер тренировочной выборки.</param>
        /// <param name="fileName">Имя файла.</param>
        private void DrawChart(int initLen, int testLen, int trainLen, string fileName)
        {
            StreamReader sr;
            // Only FileNotFoundException is caught; other errors from opening the file propagate
            // out of the constructor.
            try
            {
                sr = new StreamReader(fileName);

            }
            catch (FileNotFoundException)
            {
                this.ErrorMessage("File not found");
                return;
            }

            chart1.Series.Clear();
            Series expectedSeries = new Series
            {
                Name = "Original values",
                Color = Color.Blue,
                IsVisibleInLegend = true,
                IsXValueIndexed = true,
                ChartType = SeriesChartType.Line
            };
            chart1.Series.Add(expectedSeries);

            // This copy of the current culture uses ',' as the decimal mark. It keeps
            // decimal-comma fields whole and serves as the second parsing attempt.
            var customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ",";

            char[] delimiters = new char[] { ' ', '\t', ',' };
            // The header is skipped. len is the number of points needed: initLen 100, trainLen
            // 1000 and testLen 200 give 900 + 200 = 1100, while up to 1300 lines are read.
            sr.ReadLine();
            int len = Math.Abs(trainLen - initLen) + testLen;
            for (int i = 0; i < (initLen + testLen + trainLen); i++)
            {
                string str = sr.ReadLine();
                // Blank lines and end of file, where ReadLine returns null, add no point but still
                // use up a loop step.
                if (str != "" && str != null)
                {
                    // A comma splits a field unless the field is one number with a decimal comma
                    string[] strs = str.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries).SelectMany(field =>
                        double.TryParse(field, NumberStyles.Float, customCulture, out double number) ? new[] { field } : field.Split(delimiters, System.StringSplitOptions.RemoveEmptyEntries)).ToArray();
                    double value = 0;
                    // With fewer than five fields the value is the first field, otherwise the
                    // fifth. Invariant culture is tried first, so '2.5' parses directly, while
                    // '2,5' fails there and then parses as 2.5 with the comma culture.
                    if (strs.Length < 5)
                    {
                        if (!double.TryParse(strs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                            !double.TryParse(strs[0], NumberStyles.Float, customCulture, out value))
                        {
                            sr.Close();
                            // i counts data lines from 0 after the header, so line i is the (i +
                            // 2)-th line of the file.
                            ErrorMessage("Invalid input file format on line " + i);
                            return;
                        }
                    }
                    else
                    {
                        if (!double.TryParse(strs[4], NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                            !double.TryParse(strs[4], NumberStyles.Float, customCulture, out value))
                        {
                            sr.Close();
                            ErrorMessage("Invalid input file format on line " + i);
                            return;
                        }
                    }
                    expectedSeries.Points.AddXY(i, value);
                }
            }
            // At least len + 1 points are needed, e.g. 1100 points fail for len 1100.
            if (len >= expectedSeries.Points.Count)
            {
                sr.Close();
                ErrorMessage("File is not sufficiently long:\n" +
                                "required size is " + len + "\n" +
                                "actual size is " + expectedSeries.Points.Count);
                return;
            }

            // Both lines share the chart's X axis and can be dragged; SaveButton_Click reads their
            // X positions back.
            ChartArea CA = chart1.ChartAreas[0];
            init_train = new VerticalLineAnnotation();
            init_train.AxisX = CA.AxisX;
            init_train.AllowMoving = true;
            init_train.IsInfinitive = true;
            init_train.ClipToChartArea = CA.Name;
            init_train.Name = "init";
            init_train.LineColor = Color.Red;
            init_train.LineWidth = 2;
            init_train.X = initLen;
            chart1.Annotations.Add(init_train);

            train_test = new VerticalLineAnnotation();
            train_test.AxisX = CA.AxisX;
            train_test.AllowMoving = true;
            train_test.IsInfinitive = true;
            train_test.ClipToChartArea = CA.Name;
            train_test.Name = "train";
            train_test.LineColor = Color.Green;
            train_test.LineWidth = 2;
            train_test.X = trainLen;
            chart1.Annotations.Add(train_test);


            preview = chart1;
            sr.Close();
        }

        /// <summary>
        /// Метод для инициализации компонентов.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.SaveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Top;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(1162, 516);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(523, 534);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(120, 50);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // DataPreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1162, 596);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.chart1);
            this.Name = "DataPreviewForm";
            this.Text = "DataPreviewForm";
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Метод, обрабатующий нажатие на кнопку "Save".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (this.init_train is null)
            {
                this.Close();
            }
            else
            {
                // Positions are truncated to whole indices, and the test size is the rest of the
                // series after the train line, e.g. 1300 points with the train line at 1050.7 give
                // 1050 and (int)249.3 = 249.
                initBox.Text = ((int)init_train.X).ToString();
                trainBox.Text = ((int)train_test.X).ToString();
                testBox.Text = ((int)(preview.Series[0].Points.Count - train_test.X)).ToString();
                this.Close();
            }
        }

        /// <summary>
        /// Метод, выводящий сообщение об ошибке.
        /// </summary>
        /// <param name="message">Текст сообщения.</param>
        private void ErrorMessage(String message)
        {
            // Shows the message in a modal box with a single OK button.
            string caption = "Error Detected in Input";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            if (System.Windows.Forms.MessageBox.Show(message, caption, buttons) == DialogResult.Yes)
            {
                this.Close();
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
    }
}
