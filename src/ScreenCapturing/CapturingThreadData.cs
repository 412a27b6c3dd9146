using System.Drawing;

using BytescoutScreenCapturingLib;

namespace ScreenCapturing
{
	/// <summary>
	/// What the capturing thread is given and hands back
	/// </summary>
	internal sealed class CapturingThreadData
	{
		/// <summary>
		/// Area type to record
		/// </summary>
		public CaptureAreaType CaptureType { get; set; }

		/// <summary>
		/// Area to record; for the mouse area only its size counts
		/// </summary>
		public Rectangle CaptureRectangle { get; set; }

		/// <summary>
		/// Add the webcam picture to the recording
		/// </summary>
		public bool ShowWebCamStream { get; set; }

		/// <summary>
		/// 0 for success
		/// </summary>
		public int Result { get; set; }

		/// <summary>
		/// Why the recording failed
		/// </summary>
		public string ErrorText { get; set; }

		/// <summary>
		/// Temporary file holding the recording
		/// </summary>
		public string TempFile { get; set; }
	}
}
