/*
 * Lets the user pick an input file with an open dialog and an output path with a save dialog, then
 * runs one of the MapAndProfit file-based profit counts on the two paths. The counter reads the
 * input, writes its report to the output path and returns an ErrorInfo, which the handlers turn
 * into an error or a done message box. Paths are read from the text boxes at click time, so a
 * typed path works as well as a chosen one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.Statistics;

namespace ESNWinFormsRP
{
    public class EvaluateProfitForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox MapgroupBox;
        private Button CountAdvProfitButton;
        private Button CountSimpleProfitButton;
        private Button ChooseModifiedFilebutton;
        private Button ChooseOriginalFileButton;
        private TextBox ModifiedFiletextBox;
        private TextBox OriginalFiletextBox;
        private Label ModifiedFilelabel;
        private Label OriginalFilelabel;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Does all file parsing and profit arithmetic for both count buttons; created once in the
        /// constructor, after the controls exist.
        /// </summary>
        public MapAndProfit mpCounter { get; set; }

        public EvaluateProfitForm()
        {
            InitializeComponent();
            mpCounter = new MapAndProfit();
        }

        #region File Search
        /// <summary>
        /// Only an OK result updates the text box; cancelling keeps whatever path was there before.
        /// </summary>
        private void ChooseOriginalFileButton_Click(object sender, EventArgs e)
        {
            //
            // Open OpenFileDialog to get original file path
            //
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filePath = openFileDialog1.FileName;
                OriginalFiletextBox.Text = filePath;
            }
        }


        /// <summary>
        /// A save dialog lets the output path name a file that does not exist yet; the StreamWriter
        /// in MapAndProfit creates it or overwrites it.
        /// </summary>
        private void ChooseModifiedFilebutton_Click(object sender, EventArgs e)
        {
            //
            // Open SaveFileDialog to get modified file path
            //
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog1.FileName;
                ModifiedFiletextBox.Text = filePath;
            }
        }
        #endregion

        /// <summary>
        /// The counter returns field -1 on success. Field 0 is what it returns for an empty path or
        /// a missing input file; any other field points at a column problem on the reported line.
        /// </summary>
        private void CountSimpleProfitButton_Click(object sender, EventArgs e)
        {
            ErrorInfo err = mpCounter.CountSimpleProfit(OriginalFiletextBox.Text, ModifiedFiletextBox.Text);
            if (err.field != -1)
            {
                if (err.field == 0)
                {
                    ErrorMessage("Input file not found");
                    return;
                }

                ErrorMessage("Invalid input file format on line " + err.line + " in field " + err.field);
                return;
            }
            DoneMessage("Done");
        }

        /// <summary>
        /// Uses the same error convention as the simple count, but shows every failure with its
        /// line and field.
        /// </summary>
        private void CountAdvProfitButton_Click(object sender, EventArgs e)
        {
            ErrorInfo err = mpCounter.CountAdvancedProfit(OriginalFiletextBox.Text, ModifiedFiletextBox.Text);
            if (err.field != -1)
            {
                ErrorMessage("Invalid input file format on line " + err.line + " in field " + err.field);
                return;
            }
            DoneMessage("Done");
        }

        /// <summary>
        /// The box has only an OK button and blocks until it is dismissed.
        /// </summary>
        private void ErrorMessage(string message)
        {
            //
            // Output error message
            //
            string caption = "Error Detected in Input";
            MessageBoxButtons buttons = MessageBoxButtons.OK;

            if (MessageBox.Show(message, caption, buttons) == System.Windows.Forms.DialogResult.Yes) Close();
        }

        private void DoneMessage(string message)
        {
            //
            // Output done message
            //
            string caption = "Done";
            MessageBoxButtons buttons = MessageBoxButtons.OK;

            if (MessageBox.Show(message, caption, buttons) == System.Windows.Forms.DialogResult.Yes) Close();
        }

        /// <summary>
        /// Releases designer-held components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All inputs sit in one group box docked to fill the form, and each button's Click is
        /// wired here to its handler; layout is suspended while properties are set and resumed once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            MapgroupBox = new GroupBox();
            CountAdvProfitButton = new Button();
            CountSimpleProfitButton = new Button();
            ChooseModifiedFilebutton = new Button();
            ChooseOriginalFileButton = new Button();
            ModifiedFiletextBox = new TextBox();
            OriginalFiletextBox = new TextBox();
            ModifiedFilelabel = new Label();
            OriginalFilelabel = new Label();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            MapgroupBox.SuspendLayout();
            SuspendLayout();
            //
            // MapgroupBox
            //
            MapgroupBox.AutoSize = true;
            MapgroupBox.BackColor = SystemColors.ControlLight;
            MapgroupBox.Controls.Add(CountAdvProfitButton);
            MapgroupBox.Controls.Add(CountSimpleProfitButton);
            MapgroupBox.Controls.Add(ChooseModifiedFilebutton);
            MapgroupBox.Controls.Add(ChooseOriginalFileButton);
            MapgroupBox.Controls.Add(ModifiedFiletextBox);
            MapgroupBox.Controls.Add(OriginalFiletextBox);
            MapgroupBox.Controls.Add(ModifiedFilelabel);
            MapgroupBox.Controls.Add(OriginalFilelabel);
            MapgroupBox.Dock = DockStyle.Fill;
            MapgroupBox.Location = new Point(0, 0);
            MapgroupBox.Name = "MapgroupBox";
            MapgroupBox.Size = new Size(653, 531);
            MapgroupBox.TabIndex = 19;
            MapgroupBox.TabStop = false;
            MapgroupBox.Text = "Profit";
            //
            // CountAdvProfitButton
            //
            CountAdvProfitButton.BackColor = SystemColors.ButtonFace;
            CountAdvProfitButton.Location = new Point(350, 294);
            CountAdvProfitButton.Name = "CountAdvProfitButton";
            CountAdvProfitButton.Size = new Size(120, 50);
            CountAdvProfitButton.TabIndex = 28;
            CountAdvProfitButton.Text = "Advanced Profit";
            CountAdvProfitButton.UseVisualStyleBackColor = false;
            CountAdvProfitButton.Click += new EventHandler(CountAdvProfitButton_Click);
            //
            // CountSimpleProfitButton
            //
            CountSimpleProfitButton.BackColor = SystemColors.ButtonFace;
            CountSimpleProfitButton.Location = new Point(156, 294);
            CountSimpleProfitButton.Name = "CountSimpleProfitButton";
            CountSimpleProfitButton.Size = new Size(120, 50);
            CountSimpleProfitButton.TabIndex = 27;
            CountSimpleProfitButton.Text = "Simple Profit";
            CountSimpleProfitButton.UseVisualStyleBackColor = false;
            CountSimpleProfitButton.Click += new EventHandler(CountSimpleProfitButton_Click);
            //
            // ChooseModifiedFilebutton
            //
            ChooseModifiedFilebutton.BackColor = SystemColors.ButtonFace;
            ChooseModifiedFilebutton.Location = new Point(417, 163);
            ChooseModifiedFilebutton.Name = "ChooseModifiedFilebutton";
            ChooseModifiedFilebutton.Size = new Size(75, 30);
            ChooseModifiedFilebutton.TabIndex = 23;
            ChooseModifiedFilebutton.Text = "Choose";
            ChooseModifiedFilebutton.UseVisualStyleBackColor = false;
            ChooseModifiedFilebutton.Click += new EventHandler(ChooseModifiedFilebutton_Click);
            //
            // ChooseOriginalFileButton
            //
            ChooseOriginalFileButton.BackColor = SystemColors.ButtonFace;
            ChooseOriginalFileButton.Location = new Point(417, 94);
            ChooseOriginalFileButton.Name = "ChooseOriginalFileButton";
            ChooseOriginalFileButton.Size = new Size(75, 30);
            ChooseOriginalFileButton.TabIndex = 22;
            ChooseOriginalFileButton.Text = "Choose";
            ChooseOriginalFileButton.UseVisualStyleBackColor = false;
            ChooseOriginalFileButton.Click += new EventHandler(ChooseOriginalFileButton_Click);
            //
            // ModifiedFiletextBox
            //
            ModifiedFiletextBox.Location = new Point(219, 167);
            ModifiedFiletextBox.Name = "ModifiedFiletextBox";
            ModifiedFiletextBox.Size = new Size(192, 22);
            ModifiedFiletextBox.TabIndex = 21;
            ModifiedFiletextBox.Text = "-- Choose File --";
            ModifiedFiletextBox.TextAlign = HorizontalAlignment.Center;
            //
            // OriginalFiletextBox
            //
            OriginalFiletextBox.Location = new Point(219, 97);
            OriginalFiletextBox.Name = "OriginalFiletextBox";
            OriginalFiletextBox.Size = new Size(192, 22);
            OriginalFiletextBox.TabIndex = 20;
            OriginalFiletextBox.Text = "-- Choose File --";
            OriginalFiletextBox.TextAlign = HorizontalAlignment.Center;
            //
            // ModifiedFilelabel
            //
            ModifiedFilelabel.AutoSize = true;
            ModifiedFilelabel.Location = new Point(101, 170);
            ModifiedFilelabel.Name = "ModifiedFilelabel";
            ModifiedFilelabel.Size = new Size(87, 17);
            ModifiedFilelabel.TabIndex = 19;
            ModifiedFilelabel.Text = "Modified File";
            //
            // OriginalFilelabel
            //
            OriginalFilelabel.AutoSize = true;
            OriginalFilelabel.Location = new Point(101, 100);
            OriginalFilelabel.Name = "OriginalFilelabel";
            OriginalFilelabel.Size = new Size(83, 17);
            OriginalFilelabel.TabIndex = 18;
            OriginalFilelabel.Text = "Original File";
            //
            // saveFileDialog1
            //
            saveFileDialog1.Filter = "TXT files (*.txt)|*.txt|All files (*)| *";
            //
            // EvaluateProfitForm
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(653, 531);
            Controls.Add(MapgroupBox);
            Name = "EvaluateProfitForm";
            Text = "EvaluateProfitForm";
            MapgroupBox.ResumeLayout(false);
            MapgroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
