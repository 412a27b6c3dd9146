/*
 * Dialog for editing the preset area size and the video format. It reads AppHost.Settings when it
 * is built and copies the edited values back only when OK is clicked. Cancel has no handler, so it
 * leaves the settings as they were. Both paths change only the in-memory settings; nothing here
 * writes them to the registry.
 */
using System;
using System.Windows.Forms;

namespace ScreenCapturing
{
	/// <summary>
	/// Output settings dialog: size of the preset size area and video format
	/// </summary>
	public sealed class SettingsForm : Form
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SettingsForm()
		{
			InitializeComponent();

			Text = AppHost.WindowTitle;
			// NumericUpDown rejects values outside its range of 2 to 10000 with an
			// ArgumentOutOfRangeException, so the stored sizes must lie in that range when the
			// dialog opens.
			widthNumericUpDown.Value = AppHost.Settings.OutputWidth;
			heightNumericUpDown.Value = AppHost.Settings.OutputHeight;
			// Index 0 is the AVI tab and 1 the MKV tab, matching how CapturingThread picks the
			// file extension.
			codecTabControl.SelectedIndex = AppHost.Settings.SelectedVideoCodecTab;
		}

		/// <summary>
		/// OK button click event: store the settings
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// The casts are exact because the controls have no decimal places.
			AppHost.Settings.OutputWidth = (int)widthNumericUpDown.Value;
			AppHost.Settings.OutputHeight = (int)heightNumericUpDown.Value;
			AppHost.Settings.SelectedVideoCodecTab = codecTabControl.SelectedIndex;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.codecTabControl = new System.Windows.Forms.TabControl();
            this.aviTabPage = new System.Windows.Forms.TabPage();
            this.mkvTabPage = new System.Windows.Forms.TabPage();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            this.codecTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(12, 14);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Text = "Output width:";
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.Location = new System.Drawing.Point(110, 12);
            this.widthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.widthNumericUpDown.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.widthNumericUpDown.TabIndex = 0;
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(12, 40);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Text = "Output height:";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.Location = new System.Drawing.Point(110, 38);
            this.heightNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.heightNumericUpDown.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.heightNumericUpDown.TabIndex = 1;
            // 
            // codecTabControl
            // 
            this.codecTabControl.Controls.Add(this.aviTabPage);
            this.codecTabControl.Controls.Add(this.mkvTabPage);
            this.codecTabControl.Location = new System.Drawing.Point(12, 70);
            this.codecTabControl.Name = "codecTabControl";
            this.codecTabControl.Size = new System.Drawing.Size(260, 60);
            this.codecTabControl.TabIndex = 2;
            // 
            // aviTabPage
            // 
            this.aviTabPage.Name = "aviTabPage";
            this.aviTabPage.Text = "AVI";
            // 
            // mkvTabPage
            // 
            this.mkvTabPage.Name = "mkvTabPage";
            this.mkvTabPage.Text = "MKV";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 142);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 142);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 177);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.widthNumericUpDown);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.heightNumericUpDown);
            this.Controls.Add(this.codecTabControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            this.codecTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private System.Windows.Forms.Label widthLabel;
		private System.Windows.Forms.NumericUpDown widthNumericUpDown;
		private System.Windows.Forms.Label heightLabel;
		private System.Windows.Forms.NumericUpDown heightNumericUpDown;
		private System.Windows.Forms.TabControl codecTabControl;
		private System.Windows.Forms.TabPage aviTabPage;
		private System.Windows.Forms.TabPage mkvTabPage;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		#endregion
	}
}
