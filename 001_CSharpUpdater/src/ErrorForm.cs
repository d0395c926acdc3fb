using System;
using System.Windows.Forms;

namespace CSharpUpdater
{
    /// <summary>
    /// Shown when an update fails, is refused or was rolled back. It shows the error the updater
    /// recorded and the number to call, so technical support can see what happened.
    /// </summary>
    public class ErrorForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label HeaderLabel;
        internal System.Windows.Forms.TextBox ErrorTextBox;
        internal System.Windows.Forms.Label PhoneLabel;
        private System.Windows.Forms.Button CloseButton;

        public ErrorForm()
        {
            InitializeComponent();
        }

        private void ErrorForm_Load(object sender, EventArgs e)
        {
            // The text is read when the form loads, so InstallScreen.Error and OfficePhone must be
            // set before the form is shown. A later change does not show.
            ErrorTextBox.Text = InstallScreen.Error;
            PhoneLabel.Text = "Please call Contoso technical support at " + InstallScreen.OfficePhone;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // InstallScreen is hidden by the time this form shows, so closing it ends the program.
        private void ErrorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        //Form Designer and beyond here

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only the base
            // form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ErrorTextBox = new System.Windows.Forms.TextBox();
            this.PhoneLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(20, 20);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(330, 20);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "The update did not complete.";
            // 
            // ErrorTextBox
            // 
            this.ErrorTextBox.Location = new System.Drawing.Point(24, 55);
            this.ErrorTextBox.Multiline = true;
            this.ErrorTextBox.Name = "ErrorTextBox";
            this.ErrorTextBox.ReadOnly = true;
            this.ErrorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorTextBox.Size = new System.Drawing.Size(560, 180);
            this.ErrorTextBox.TabIndex = 1;
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.AutoSize = true;
            this.PhoneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PhoneLabel.Location = new System.Drawing.Point(20, 250);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new System.Drawing.Size(300, 17);
            this.PhoneLabel.TabIndex = 2;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(509, 280);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 28);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ErrorForm
            // 
            this.AcceptButton = this.CloseButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(608, 325);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.PhoneLabel);
            this.Controls.Add(this.ErrorTextBox);
            this.Controls.Add(this.HeaderLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Smart Updater - Error";
            this.Load += new System.EventHandler(this.ErrorForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ErrorForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
