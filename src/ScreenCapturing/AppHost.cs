namespace ScreenCapturing
{
	/// <summary>
	/// Application-wide values: the window title and the settings
	/// </summary>
	internal static class AppHost
	{
		/// <summary>
		/// Title of the application windows
		/// </summary>
		public const string WindowTitle = AppInfo.ProductName;

		/// <summary>
		/// The program's settings, read when the program starts
		/// </summary>
		public static readonly Settings Settings = new Settings();
	}
}
