using System.Windows.Forms;

namespace ScreenCapturing
{
	/// <summary>
	/// Message box with a "Do not show again" check box
	/// </summary>
	public sealed class CustomMessageBox : Form
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="title">Window title</param>
		/// <param name="text">Message text</param>
		public CustomMessageBox(string title, string text)
		{
			// Must come first: messageLabel is null until the designer code creates it.
			InitializeComponent();

			Text = title;
			messageLabel.Text = text;
		}

		/// <summary>
		/// The user asked not to show the message again
		/// </summary>
		public bool DoNotShow
		{
			// Counts however the dialog was closed, by OK, Enter or the window's close button.
			get { return doNotShowCheckBox.Checked; }
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.messageLabel = new System.Windows.Forms.Label();
            this.doNotShowCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(320, 48);
            this.messageLabel.TabIndex = 0;
            // 
            // doNotShowCheckBox
            // 
            this.doNotShowCheckBox.AutoSize = true;
            this.doNotShowCheckBox.Location = new System.Drawing.Point(12, 72);
            this.doNotShowCheckBox.Name = "doNotShowCheckBox";
            this.doNotShowCheckBox.TabIndex = 1;
            this.doNotShowCheckBox.Text = "Do not show again";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(257, 68);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // CustomMessageBox
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(344, 103);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.doNotShowCheckBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.CheckBox doNotShowCheckBox;
		private System.Windows.Forms.Button okButton;
		#endregion
	}
}
