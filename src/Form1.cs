/*
 * Opens the program's start window, whose two buttons each create and show a new form without
 * waiting for it: one for a new ESN, one for evaluating profit. Repeated clicks open further
 * copies, since no form is reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ESNWinFormsRP
{
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button CreateNewESNButton;
        private Button EvaluateProfitButton;

        public Form1()
        {
            InitializeComponent();
        }

        private void CreateNewESNButton_Click(object sender, EventArgs e)
        {
            new CreateNewESNForm().Show();
        }

        private void EvaluateProfitButton_Click(object sender, EventArgs e)
        {
            new EvaluateProfitForm().Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            CreateNewESNButton = new Button();
            EvaluateProfitButton = new Button();
            SuspendLayout();
            //
            // CreateNewESNButton
            //
            CreateNewESNButton.BackColor = SystemColors.ButtonFace;
            CreateNewESNButton.Location = new Point(90, 60);
            CreateNewESNButton.Name = "CreateNewESNButton";
            CreateNewESNButton.Size = new Size(200, 50);
            CreateNewESNButton.TabIndex = 0;
            CreateNewESNButton.Text = "Create new ESN";
            CreateNewESNButton.UseVisualStyleBackColor = false;
            CreateNewESNButton.Click += new EventHandler(CreateNewESNButton_Click);
            //
            // EvaluateProfitButton
            //
            EvaluateProfitButton.BackColor = SystemColors.ButtonFace;
            EvaluateProfitButton.Location = new Point(90, 140);
            EvaluateProfitButton.Name = "EvaluateProfitButton";
            EvaluateProfitButton.Size = new Size(200, 50);
            EvaluateProfitButton.TabIndex = 1;
            EvaluateProfitButton.Text = "Evaluate profit";
            EvaluateProfitButton.UseVisualStyleBackColor = false;
            EvaluateProfitButton.Click += new EventHandler(EvaluateProfitButton_Click);
            //
            // Form1
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(380, 250);
            Controls.Add(CreateNewESNButton);
            Controls.Add(EvaluateProfitButton);
            Name = "Form1";
            Text = "ESNWinFormsRP";
            ResumeLayout(false);
        }
    }
}
