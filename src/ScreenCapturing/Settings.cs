using System;
using System.Drawing;
using Microsoft.Win32;

namespace ScreenCapturing
{
	/// <summary>
	/// Program settings, kept in the current user's registry
	/// </summary>
	internal sealed class Settings
	{
		/// <summary>
		/// Main window location, empty until saved
		/// </summary>
		public Point WindowLocation { get; set; }

		/// <summary>
		/// Registered user name
		/// </summary>
		public string LicenseName { get; set; }

		/// <summary>
		/// Registration key
		/// </summary>
		public string LicenseKey { get; set; }

		/// <summary>
		/// Width of the preset size area
		/// </summary>
		public int OutputWidth { get; set; }

		/// <summary>
		/// Height of the preset size area
		/// </summary>
		public int OutputHeight { get; set; }

		/// <summary>
		/// Do not show the capture notice
		/// </summary>
		public bool DoNotShowCaptureNotice { get; set; }

		/// <summary>
		/// Video format tab: 0 = AVI, otherwise MKV
		/// </summary>
		public int SelectedVideoCodecTab { get; set; }

		/// <summary>
		/// Folder of the last saved recording
		/// </summary>
		public string LastUsedFolder { get; set; }

		/// <summary>
		/// Reads the saved settings, or the defaults where nothing is saved yet
		/// </summary>
		public Settings()
		{
			// CreateSubKey also creates the key on first run, so the defaults below apply then.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppInfo.RegistryKeyPath))
			{
				// The (int) casts need DWORD values, which Save writes; a value of another kind
				// under these names throws InvalidCastException.
				WindowLocation = new Point((int)key.GetValue("WindowX", 0), (int)key.GetValue("WindowY", 0));
				LicenseName = (string)key.GetValue("LicenseName", String.Empty);
				LicenseKey = (string)key.GetValue("LicenseKey", String.Empty);
				OutputWidth = (int)key.GetValue("OutputWidth", 640);
				OutputHeight = (int)key.GetValue("OutputHeight", 480);
				// Stored as 1 or 0; any nonzero value reads as true.
				DoNotShowCaptureNotice = (int)key.GetValue("DoNotShowMessage1", 0) != 0;
				SelectedVideoCodecTab = (int)key.GetValue("SelectedVideoCodecTab", 0);
				LastUsedFolder = (string)key.GetValue("LastUsedFolder", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
			}
		}

		/// <summary>
		/// Writes the settings
		/// </summary>
		public void Save()
		{
			// Every value is rewritten each time; none is removed.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppInfo.RegistryKeyPath))
			{
				key.SetValue("WindowX", WindowLocation.X);
				key.SetValue("WindowY", WindowLocation.Y);
				// SetValue throws on null, so the string properties must not be null when this
				// runs.
				key.SetValue("LicenseName", LicenseName);
				key.SetValue("LicenseKey", LicenseKey);
				key.SetValue("OutputWidth", OutputWidth);
				key.SetValue("OutputHeight", OutputHeight);
				key.SetValue("DoNotShowMessage1", DoNotShowCaptureNotice ? 1 : 0);
				key.SetValue("SelectedVideoCodecTab", SelectedVideoCodecTab);
				key.SetValue("LastUsedFolder", LastUsedFolder);
			}
		}
	}
}
