// Stand-in for the commercial capturing library, a Windows COM component that no registry serves and that
// cannot run here: only what CapturingThread calls. It grabs frames of the area from the screen on its own
// thread and hands them to ffmpeg, which writes the file in the format of its extension. The webcam is a
// device and is not rebuilt: a blank box in a corner of each frame stands in its place.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace BytescoutScreenCapturingLib
{
	/// <summary>
	/// Which area is recorded
	/// </summary>
	public enum CaptureAreaType
	{
		/// <summary>
		/// The given screen rectangle
		/// </summary>
		catScreen,

		/// <summary>
		/// An area of the given size that follows the mouse
		/// </summary>
		catMouse,

		/// <summary>
		/// The given screen region
		/// </summary>
		catRegion
	}

	/// <summary>
	/// Records an area of the screen into a video file
	/// </summary>
	public class Capturer
	{
		/// <summary>
		/// Frames grabbed a second
		/// </summary>
		private const int FramesPerSecond = 10;

		private Process _ffmpeg;
		private Thread _thread;
		private volatile bool _stopping;
		private Exception _failure;
		private string _errors = String.Empty;

		/// <summary>
		/// Which area is recorded
		/// </summary>
		public CaptureAreaType CapturingType { get; set; }

		/// <summary>
		/// Screen rectangle to record; for the mouse area only its size counts
		/// </summary>
		public Rectangle CaptureRectangle { get; set; }

		/// <summary>
		/// Add the webcam picture
		/// </summary>
		public bool AddWebCamVideo { get; set; }

		/// <summary>
		/// The file to write; .avi or .mkv
		/// </summary>
		public string OutputFileName { get; set; }

		/// <summary>
		/// Starts recording
		/// </summary>
		public void Run()
		{
			// The encoder takes even sizes only
			Size size = new Size(CaptureRectangle.Width & ~1, CaptureRectangle.Height & ~1);
			Rectangle screen = SystemInformation.VirtualScreen;

			if (size.Width <= 0 || size.Height <= 0 || size.Width > screen.Width || size.Height > screen.Height
				|| (CapturingType != CaptureAreaType.catMouse && !screen.Contains(new Rectangle(CaptureRectangle.Location, size))))
			{
				throw new ArgumentException("The area to record (" + CaptureRectangle + ") is empty or not on the screen " + screen + ".");
			}

			ProcessStartInfo info = new ProcessStartInfo("ffmpeg", String.Format(
				"-y -loglevel error -f rawvideo -pix_fmt bgra -video_size {0}x{1} -framerate {2} -i - -pix_fmt yuv420p \"{3}\"",
				size.Width, size.Height, FramesPerSecond, OutputFileName));
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardError = true;

			try
			{
				_ffmpeg = Process.Start(info);
			}
			catch (Exception x)
			{
				throw new InvalidOperationException("ffmpeg could not be started: " + x.Message, x);
			}

			_ffmpeg.ErrorDataReceived += (sender, e) => _errors += e.Data + " ";
			_ffmpeg.BeginErrorReadLine();

			_thread = new Thread(() => Record(size, screen));
			_thread.Start();
		}

		/// <summary>
		/// Stops recording and finishes the file
		/// </summary>
		public void Stop()
		{
			_stopping = true;
			_thread.Join();

			try
			{
				_ffmpeg.StandardInput.Close();
			}
			catch (IOException)
			{
				// ffmpeg has ended already: its exit code tells why
			}

			_ffmpeg.WaitForExit();

			if (_ffmpeg.ExitCode != 0)
			{
				throw new InvalidOperationException("ffmpeg failed with exit code " + _ffmpeg.ExitCode + ": " + _errors.Trim());
			}

			if (_failure != null)
			{
				throw new InvalidOperationException("Recording failed: " + _failure.Message, _failure);
			}
		}

		/// <summary>
		/// Grabs frames at a steady rate until stopped
		/// </summary>
		private void Record(Size size, Rectangle screen)
		{
			try
			{
				using (Bitmap frame = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
				using (Graphics graphics = Graphics.FromImage(frame))
				{
					byte[] buffer = new byte[size.Width * size.Height * 4];
					Stream input = _ffmpeg.StandardInput.BaseStream;
					Stopwatch clock = Stopwatch.StartNew();

					for (int count = 1; !_stopping; count++)
					{
						Point corner = CaptureRectangle.Location;

						if (CapturingType == CaptureAreaType.catMouse)
						{
							// Centre the area on the mouse, kept on the screen
							Point mouse = Cursor.Position;
							corner.X = Math.Max(screen.Left, Math.Min(mouse.X - size.Width / 2, screen.Right - size.Width));
							corner.Y = Math.Max(screen.Top, Math.Min(mouse.Y - size.Height / 2, screen.Bottom - size.Height));
						}

						graphics.CopyFromScreen(corner, Point.Empty, size);

						if (AddWebCamVideo)
						{
							graphics.FillRectangle(Brushes.White, size.Width * 3 / 4, size.Height * 3 / 4, size.Width / 4, size.Height / 4);
						}

						BitmapData bits = frame.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
						Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
						frame.UnlockBits(bits);

						input.Write(buffer, 0, buffer.Length);

						int wait = (int)(count * 1000L / FramesPerSecond - clock.ElapsedMilliseconds);
						if (wait > 0)
						{
							Thread.Sleep(wait);
						}
					}
				}
			}
			catch (Exception x)
			{
				_failure = x;
			}
		}
	}
}
