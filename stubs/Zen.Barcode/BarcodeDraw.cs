// Stand-in for the Zen.Barcode library, which NuGet does not serve. It holds only the members that
// WinPrint calls and hands the Code128 encoding and drawing on to ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
	public enum BarcodeSymbology
	{
		Code128
	}

	public static class BarcodeDrawFactory
	{
		public static BarcodeDraw GetSymbology(BarcodeSymbology symbology)
		{
			return new BarcodeDraw();
		}
	}

	public class BarcodeDraw
	{
		/// <summary>
		/// Draws the bars one pixel a module, with no quiet zone and no caption, maxBarHeight high.
		/// </summary>
		public Image Draw(string text, int maxBarHeight)
		{
			var writer = new BarcodeWriter
			{
				Format = BarcodeFormat.CODE_128,
				Options = new EncodingOptions { Height = maxBarHeight, Width = 1, Margin = 0, PureBarcode = true }
			};
			return writer.Write(text);
		}
	}
}
