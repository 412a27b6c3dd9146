namespace ScreenCapturing
{
	/// <summary>
	/// Strings and patterns shown or used by the program
	/// </summary>
	internal static class Localizer
	{
		public const string WhiteSpace = " ";
		public const string StatusInitialMessage = "Choose what to record from the Select or Preview menu.";
		public const string RegisteredMessage = "Registered to ";
		public const string Continue = "Continue";
		public const string Capturing = "Capturing...";
		public const string CaptureNotice = "Recording starts now. To stop it, press Ctrl+Shift+F12 or click the Continue button in the main window.";
		public const string PreviewCapture = "Preview";
		public const string SelectCapture = "Select";
		public const string Error = "Error";
		public const string FailedToCapture = "Failed to capture: ";
		/// <summary>
		/// Without the dot; the capturing thread adds it.
		/// </summary>
		public const string AviExtention = "avi";
		public const string MKVExtention = "mkv";
		/// <summary>
		/// Filter strings in the description|pattern form of a file dialog filter.
		/// </summary>
		public const string AviFileTypes = "AVI files (*.avi)|*.avi";
		public const string MkvFileTypes = "MKV files (*.mkv)|*.mkv";

		/// <summary>
		/// Suggested file name, formatted with year, month, day, hour and minute
		/// </summary>
		public const string FormatSessionCaptureFileName = "Capture {0:0000}-{1:00}-{2:00} {3:00}-{4:00}";

		public const string SaveToTitle = "Save the recording to";
		/// <summary>
		/// The status text is this, then the file name, then DotSymbol; the tests check that exact
		/// text.
		/// </summary>
		public const string CapturedSuccessfullyTo = "Captured successfully to ";
		public const string DotSymbol = ".";
		public const string CaptureSaveCancelled = "Saving the recording was cancelled.";

		/// <summary>
		/// Accepted key forms: four groups of five letters or digits (23 characters), or five such groups and one of three (33 characters)
		/// </summary>
		public const string ShortKeyPattern = "^[A-Z0-9]{5}(-[A-Z0-9]{5}){3}$";
		/// <summary>
		/// Upper-case letters only and anchored at both ends, so lower case or a trailing space
		/// fails; e.g. ABCDE-12345-ABCDE-12345-ABCDE-123 matches.
		/// </summary>
		public const string LongKeyPattern = "^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}-[A-Z0-9]{3}$";

		public const string SupportUrl = "mailto:" + AppInfo.SupportEmail;
		public const string WebsiteUrl = "https://northwind.example/";
		public const string AccountInfoUrl = "https://northwind.example/account";
		public const string HelpLink = "https://northwind.example/help";
	}
}
