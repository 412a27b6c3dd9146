using System;
using System.IO;
using System.Threading;

using BytescoutScreenCapturingLib;

namespace ScreenCapturing
{
	/// <summary>
	/// Capturing thread: records until the main window interrupts it
	/// </summary>
	internal static class CapturingThread
	{
		/// <summary>
		/// Thread procedure
		/// </summary>
		/// <param name="data">The <see cref="CapturingThreadData"/> to record with and to fill</param>
		public static void ThreadProc(object data)
		{
			CapturingThreadData threadData = (CapturingThreadData)data;
			// Tab 0 gives an AVI file; any other value gives MKV.
			string extension = AppHost.Settings.SelectedVideoCodecTab == 0 ? Localizer.AviExtention : Localizer.MKVExtention;

			// A new GUID name for each recording, so recordings do not collide in the temp folder.
			threadData.TempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + extension);

			Capturer capturer = new Capturer();
			capturer.CapturingType = threadData.CaptureType;
			capturer.CaptureRectangle = threadData.CaptureRectangle;
			capturer.AddWebCamVideo = threadData.ShowWebCamStream;
			capturer.OutputFileName = threadData.TempFile;

			try
			{
				try
				{
					// Interrupting the thread is the stop signal; if Run throws, Stop is skipped
					// and the outer catch reports it.
					capturer.Run();

					// Record until interrupted
					Thread.Sleep(Timeout.Infinite);
				}
				catch (ThreadInterruptedException)
				{
				}

				capturer.Stop();
			}
			catch (Exception x)
			{
				threadData.Result = 1;
				threadData.ErrorText = x.Message;
			}
		}
	}
}
