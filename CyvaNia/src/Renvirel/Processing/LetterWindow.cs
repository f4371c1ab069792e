using Renvirel.Utils;
using Renvirel.Settings;

namespace Renvirel.Processing
{
	/// <summary>
	/// Holds (in milimeter) the data of the ablak postal area.
	/// </summary>
	static class LetterWindow
	{
		/// <summary>
		/// recipient x left.
		/// </summary>
		public static float MainAddressBoxMM_ULx = 125;
		/// <summary>
		/// recipient y upper.
		/// </summary>
		public static float MainAddressBoxMM_ULy = 53;
		/// <summary>
		/// recipient x right.
		/// </summary>
		public static float MainAddressBoxMM_LRx = 213;
		/// <summary>
		/// recipient y lower.
		/// </summary>
		public static float MainAddressBoxMM_LRy = 98;
		
		/// <summary>
		/// sender x left.
		/// </summary>
		public static float ReturnAddressBoxMM_ULx = 15;
		/// <summary>
		/// sender y upper.
		/// </summary>
		public static float ReturnAddressBoxMM_ULy = 15;
		/// <summary>
		/// sender x right.
		/// </summary>
		public static float ReturnAddressBoxMM_LRx = 105;
		/// <summary>
		/// sender y lower.
		/// </summary>
		public static float ReturnAddressBoxMM_LRy = 40;

		/// <summary>
		/// recipient x left (pixel).
		/// </summary>
		public static int MainAddressBoxPX_ULx
		{
			get
			{
				// Recomputed on every read, so a change to ImageResolution or to the mm fields
				// shows up at once.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(MainAddressBoxMM_ULx, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// recipient y upper (pixel).
		/// </summary>
		public static int MainAddressBoxPX_ULy
		{
			get
			{
				// Same conversion at the current image resolution.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(MainAddressBoxMM_ULy, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// recipient x right (pixel).
		/// </summary>
		public static int MainAddressBoxPX_LRx
		{
			get
			{
				// Same conversion at the current image resolution.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(MainAddressBoxMM_LRx, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// recipient y lower (pixel).
		/// </summary>
		public static int MainAddressBoxPX_LRy
		{
			get
			{
				// Same conversion at the current image resolution.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(MainAddressBoxMM_LRy, ApplicationSettings.ImageResolution));
			}
		}

		/// <summary>
		/// sender x left (pixel).
		/// </summary>
		public static int ReturnAddressBoxPX_ULx
		{
			get
			{
				// Same conversion for the sender box.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(ReturnAddressBoxMM_ULx, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// sender y upper (pixel).
		/// </summary>
		public static int ReturnAddressBoxPX_ULy
		{
			get
			{
				// Same conversion for the sender box.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(ReturnAddressBoxMM_ULy, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// sender x right (pixel).
		/// </summary>
		public static int ReturnAddressBoxPX_LRx
		{
			get
			{
				// Same conversion for the sender box.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(ReturnAddressBoxMM_LRx, ApplicationSettings.ImageResolution));
			}
		}
		/// <summary>
		/// sender y lower (pixel).
		/// </summary>
		public static int ReturnAddressBoxPX_LRy
		{
			get
			{
				// Same conversion for the sender box.
				return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(ReturnAddressBoxMM_LRy, ApplicationSettings.ImageResolution));
			}
		}
	}
}
