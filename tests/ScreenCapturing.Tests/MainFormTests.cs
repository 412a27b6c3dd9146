/*
 * Drives the main window end to end through its tool strip items, while a handler on
 * Application.Idle answers each modal dialog the window opens. Each test starts from fixed
 * settings and its own temporary folder. Dispose restores the registry settings read before the
 * test, deletes the folder and fails the test if an unexpected dialog appeared. A test registers
 * the dialog it expects with WhenShown before the click that opens it, and checks recordings with
 * ffprobe. Tests run one at a time because they share the static settings, the registry and the
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScreenCapturing.Tests
{
	/// <summary>
	/// The jobs of the main window, driven through its own buttons and menus; each modal dialog that
	/// the program opens is answered by the test as soon as it is shown.
	/// </summary>
	public sealed class MainFormTests : IDisposable
	{
		/// <summary>
		/// The user's saved settings, written back after each test
		/// </summary>
		private readonly Settings _savedSettings = new Settings();

		/// <summary>
		/// Unique for each test instance. It becomes LastUsedFolder, so saved recordings land here.
		/// </summary>
		private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		private readonly MainForm _form;

		private readonly List<string> _unexpectedDialogs = new List<string>();

		/// <summary>
		/// One-shot: AnswerDialogs clears it after the first match.
		/// </summary>
		private Func<Form, bool> _expected;

		private Action<Form> _act;

		public MainFormTests()
		{
			AppHost.Settings.WindowLocation = Point.Empty;
			AppHost.Settings.LicenseName = String.Empty;
			AppHost.Settings.LicenseKey = String.Empty;
			AppHost.Settings.OutputWidth = 320;
			AppHost.Settings.OutputHeight = 240;
			// Keeps the capture notice from opening a dialog in tests that do not expect one.
			AppHost.Settings.DoNotShowCaptureNotice = true;
			AppHost.Settings.SelectedVideoCodecTab = 0;
			AppHost.Settings.LastUsedFolder = _folder;

			// Subscribed before the form exists. A modal dialog runs its own message loop, which
			// raises Idle, so the handler can answer the dialog while the click that opened it is
			// still blocked.
			Application.Idle += AnswerDialogs;
			_form = new MainForm();
			_form.Show();
			// Processes pending messages so the form is shown before the test clicks.
			Application.DoEvents();
		}

		public void Dispose()
		{
			_form.Close();
			_form.Dispose();
			Application.Idle -= AnswerDialogs;
			// Writes back the values read from the registry before the constructor changed them.
			_savedSettings.Save();
			Directory.Delete(_folder, true);

			// Checked last, so the settings and the folder are restored even when this fails.
			Assert.Empty(_unexpectedDialogs);
		}

		[Fact]
		public void StartsWithTitleAndStatus_AndSettingsSurviveARestart()
		{
			Assert.Equal(AppInfo.ProductName + " " + typeof(MainForm).Assembly.GetName().Version, _form.Text);
			Assert.Equal(FormStartPosition.CenterScreen, _form.StartPosition);
			Assert.Equal(Localizer.StatusInitialMessage, Status());
			Assert.True(Item("registerToolStripButton").Visible);

			_form.Location = new Point(40, 50);
			AppHost.Settings.SelectedVideoCodecTab = 1;
			// The test expects closing the window to store its location and the settings, which a
			// new Settings then reads back.
			_form.Close();

			Settings restarted = new Settings();
			Assert.Equal(new Point(40, 50), restarted.WindowLocation);
			Assert.Equal(1, restarted.SelectedVideoCodecTab);
			Assert.Equal(_folder, restarted.LastUsedFolder);
			Assert.Equal(320, restarted.OutputWidth);
			Assert.True(restarted.DoNotShowCaptureNotice);

			using (MainForm again = new MainForm())
			{
				Assert.Equal(new Point(40, 50), again.Location);
			}
		}

		[Fact]
		public void RecordsThePrimaryScreen_AfterTheNotice_AndSavesItInTheLastUsedFolder()
		{
			AppHost.Settings.DoNotShowCaptureNotice = false;
			WhenShown(f => f is CustomMessageBox, f =>
			{
				((CheckBox)f.Controls.Find("doNotShowCheckBox", true)[0]).Checked = true;
				ClickButton(f, "OK");
			});

			Item("primaryDisplayToolStripMenuItem").PerformClick();

			Assert.True(AppHost.Settings.DoNotShowCaptureNotice);
			Assert.Equal(Localizer.Capturing, Status());
			Assert.False(Item("previewDropDownButton").Enabled);

			string saved = StopAndSave("selectionDropDownButton");

			Assert.StartsWith("Capture " + DateTime.Now.ToString("yyyy-MM-dd"), Path.GetFileName(saved));
			// Capturer names no codec, so the encoder is ffmpeg's default for the extension: mpeg4
			// for .avi. Capturer rounds sizes down to even numbers, so this expects a screen with
			// an even width and height.
			Assert.Equal("mpeg4 " + Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height, Probe(saved));
			Assert.Equal(Localizer.CapturedSuccessfullyTo + Path.GetFileName(saved) + Localizer.DotSymbol, Status());
			Assert.True(Item("saveToolStripButton").Enabled);
			Assert.Equal(Localizer.SelectCapture, Item("selectionDropDownButton").Text);
			Assert.True(Item("previewDropDownButton").Enabled);
		}

		[Fact]
		public void RecordsThePresetSizeAreaWithTheWebcam_InTheFormatOfTheSettings()
		{
			// Tab 1 makes CapturingThread write an .mkv file.
			AppHost.Settings.SelectedVideoCodecTab = 1;

			Item("displayRecordingToolStripMenuItem").PerformClick();

			// While recording, the preview button becomes the Continue button that stops it, and
			// the other drop-down is disabled.
			Assert.Equal(Localizer.Continue, Item("previewDropDownButton").Text);
			Assert.False(Item("selectionDropDownButton").Enabled);

			string saved = StopAndSave("previewDropDownButton");

			Assert.Equal(".mkv", Path.GetExtension(saved));
			Assert.Equal("h264 320x240", Probe(saved));
			Assert.Equal(Localizer.PreviewCapture, Item("previewDropDownButton").Text);
		}

		[Fact]
		public void RecordsADraggedRegion_AndEscapeRecordsNothing()
		{
			// Escape closes the selector, and OnFormClosing turns its result into Abort. No
			// recording starts and the status stays unchanged.
			WhenShown(f => f is RegionSelector, f => Raise(f, "OnKeyDown", new KeyEventArgs(Keys.Escape)));
			Item("selectRegionToolStripMenuItem").PerformClick();

			Assert.Equal(Localizer.StatusInitialMessage, Status());
			Assert.Equal(Localizer.SelectCapture, Item("selectionDropDownButton").Text);

			WhenShown(f => f is RegionSelector, f =>
			{
				// Dragged from right to left: the rectangle is the same
				Raise(f, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 301, 251, 0));
				Raise(f, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 200, 200, 0));
				// OnMouseUp first calls OnMouseMove with this point, which overwrites the move
				// above. The rectangle runs from (100,100) to (301,251), which is 201 by 151, and
				// Capturer rounds it down to the 200 by 150 checked below.
				Raise(f, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			});
			Item("regionToolStripMenuItem").PerformClick();

			Assert.Equal("mpeg4 200x150", Probe(StopAndSave("previewDropDownButton")));
		}

		[Fact]
		public void CancelledSaveAndFailedRecordingAreReported()
		{
			Item("primaryDisplayToolStripMenuItem").PerformClick();
			// Cancel must leave the folder empty and the save button disabled.
			WhenShown(f => f.Text == Localizer.SaveToTitle, f => ClickButton(f, "Cancel"));
			Item("selectionDropDownButton").PerformClick();

			Assert.Equal(Localizer.CaptureSaveCancelled, Status());
			Assert.False(Item("saveToolStripButton").Enabled);
			Assert.Empty(Directory.GetFiles(_folder));

			// An empty area fails to record
			AppHost.Settings.OutputWidth = 0;
			bool errorShown = false;

			// Capturer.Run rejects the zero width, and the capturing thread stores the message in
			// ErrorText. The test expects the error box only when the recording is stopped, so
			// WhenShown comes after this click.
			Item("modifiedSizeToolStripMenuItem").PerformClick();
			WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				errorShown = true;
				f.Close();
			});
			Item("selectionDropDownButton").PerformClick();

			Assert.True(errorShown);
			Assert.Equal(Localizer.Error, Status());
		}

		[Fact]
		public void SettingsDialogStoresOnOkOnly()
		{
			WhenShown(f => f is SettingsForm, f =>
			{
				((NumericUpDown)f.Controls.Find("widthNumericUpDown", true)[0]).Value = 800;
				((NumericUpDown)f.Controls.Find("heightNumericUpDown", true)[0]).Value = 600;
				((TabControl)f.Controls.Find("codecTabControl", true)[0]).SelectedIndex = 1;
				ClickButton(f, "OK");
			});
			// OK runs okButton_Click, which copies all three values into AppHost.Settings.
			Item("settingsToolStripButton").PerformClick();

			Assert.Equal(800, AppHost.Settings.OutputWidth);
			Assert.Equal(600, AppHost.Settings.OutputHeight);
			Assert.Equal(1, AppHost.Settings.SelectedVideoCodecTab);

			WhenShown(f => f is SettingsForm, f =>
			{
				((NumericUpDown)f.Controls.Find("widthNumericUpDown", true)[0]).Value = 100;
				((TabControl)f.Controls.Find("codecTabControl", true)[0]).SelectedIndex = 0;
				// Cancel has no handler, so the edits are dropped.
				ClickButton(f, "Cancel");
			});
			Item("settingsToolStripButton").PerformClick();

			Assert.Equal(800, AppHost.Settings.OutputWidth);
			Assert.Equal(1, AppHost.Settings.SelectedVideoCodecTab);
		}

		[Theory]
		[InlineData("")]
		[InlineData("ABCDE_12345_ABCDE_12345")]
		public void RegisterRefusesKeysNotOfTheAcceptedForm(string key)
		{
			// An empty key, and one with underscores where hyphens belong, match neither
			// ShortKeyPattern nor LongKeyPattern. Nothing must be stored.
			WhenShown(f => f is LicenseForm, f =>
			{
				((LicenseForm)f).LicenseName = "Ann Smith";
				((LicenseForm)f).LicenseKey = key;
				ClickButton(f, "OK");
			});
			Item("registerToolStripButton").PerformClick();

			Assert.Equal(String.Empty, AppHost.Settings.LicenseName);
			Assert.Equal(String.Empty, AppHost.Settings.LicenseKey);
			Assert.Equal(Localizer.StatusInitialMessage, Status());
			Assert.True(Item("registerToolStripButton").Visible);
		}

		[Fact]
		public void LinkFailuresAreShown_ExceptForHelp()
		{
			// Mono cannot hand a link to the desktop: the failure is what shows
			bool shown = false;
			WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				shown = true;
				f.Close();
			});
			Item("btn_WebButton").PerformClick();

			Assert.True(shown);

			// Help is expected to fail quietly. A message box here would be closed and noted by
			// AnswerDialogs, which fails the test in Dispose.
			Item("helpToolStripButton").PerformClick();
		}

		/// <summary>
		/// Stops the recording with the given button and saves it under the suggested name
		/// </summary>
		private string StopAndSave(string button)
		{
			// Half a second lets about five frames be written at Capturer's ten frames a second.
			Thread.Sleep(500);
			WhenShown(f => f.Text == Localizer.SaveToTitle, f => ClickButton(f, "Save"));
			Item(button).PerformClick();

			return Directory.GetFiles(_folder).Single();
		}

		private ToolStripItem Item(string name)
		{
			// Searches every item of every tool strip on the form by name, drop-down items
			// included, depth first.
			return _form.Controls.OfType<ToolStrip>().SelectMany(s => AllItems(s.Items)).First(i => i.Name == name);
		}

		private static ToolStripItem[] AllItems(ToolStripItemCollection items)
		{
			return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? AllItems(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0])).ToArray();
		}

		private string Status()
		{
			return Item("_textBoxStatus").Text;
		}

		/// <summary>
		/// Acts once on the next dialog that matches, when the program shows it
		/// </summary>
		private void WhenShown(Func<Form, bool> match, Action<Form> act)
		{
			_expected = match;
			_act = act;
		}

		/// <summary>
		/// Answers the expected dialog; any other is closed and noted, so that no test waits on it
		/// </summary>
		private void AnswerDialogs(object sender, EventArgs e)
		{
			// Only a visible modal form counts, so the main window itself is never picked.
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);

			if (dialog != null && _expected != null && _expected(dialog))
			{
				_expected = null;
				_act(dialog);
			}
			else if (dialog != null)
			{
				_unexpectedDialogs.Add(dialog.GetType().Name + " " + dialog.Text);
				dialog.Close();
			}
		}

		private static void ClickButton(Form form, string text)
		{
			// Ampersands mark access keys, so "&Save" matches "Save".
			AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		private static Control[] AllControls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
		}

		private static void Raise(Control control, string method, EventArgs e)
		{
			// Calls the protected handler declared on Control. Virtual dispatch reaches
			// RegionSelector's overrides, just as a real mouse or key event would.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Codec and size of a video file, as ffprobe reads them
		/// </summary>
		private static string Probe(string file)
		{
			// With csv=p=0, ffprobe prints each stream as a bare line such as "h264,320,240".
			ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -of csv=p=0 -show_entries stream=codec_name,width,height \"" + file + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;

			using (Process process = Process.Start(info))
			{
				string[] values = process.StandardOutput.ReadToEnd().Trim().Split(',');
				process.WaitForExit();
				// For example, "h264,320,240" becomes "h264 320x240".
				return values[0] + " " + values[1] + "x" + values[2];
			}
		}
	}
}
