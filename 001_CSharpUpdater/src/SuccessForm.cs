using System;
using System.Windows.Forms;

namespace CSharpUpdater
{
    /// <summary>
    /// Shown when the update finished, so the user and technical support know it completed.
    /// </summary>
    public class SuccessForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button CloseButton;

        public SuccessForm()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, so this button and the title bar's close both end the
            // program.
            this.Close();
        }

        // InstallScreen is hidden by the time this form shows, so closing it ends the program.
        private void SuccessForm_FormClosed(object sender, FormClosedEventArgs e)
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageLabel.Location = new System.Drawing.Point(20, 30);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(300, 20);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "The update finished successfully.";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(289, 80);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 28);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SuccessForm
            // 
            this.AcceptButton = this.CloseButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(388, 125);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SuccessForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Smart Updater";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SuccessForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
