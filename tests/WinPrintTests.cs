/*
 * Checks every WinPrint slip end to end. Each test hands its print call to Print, which waits
 * until the print queue is empty and a PDF newer than the call appears. Text then reads that PDF
 * back for assertions on labels and values. The ticket tests also rasterise the page to decode its
 * barcode, or read word positions from the PDF, to check layout. Every helper starts an external
 * program by name, so lpstat, pdftotext and pdftoppm must be on PATH.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using WinPrinting;
using Xunit;
using ZXing;

namespace WinPrinting.Tests
{
	/// <summary>
	/// Prints each slip on the default printer, the cups-pdf queue that setup.sh adds, and reads the
	/// newest PDF in $HOME/PDF back. The tests of one class run one after another, so jobs never mix.
	/// </summary>
	public class WinPrintTests
	{
		/// <summary>
		/// HOME must be set, because Path.Combine throws on a null part.
		/// </summary>
		static readonly string PdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
		/// <summary>
		/// A 15:05 draw time lets the tests check the 12-hour form "03:05 PM".
		/// </summary>
		static readonly DateTime DrawTime = new DateTime(2026, 12, 13, 15, 5, 0);
		readonly WinPrint _printer = new WinPrint();

		/// <summary>
		/// Reads all of stdout before WaitForExit, so a child that fills the pipe cannot block.
		/// Only stdout is captured.
		/// </summary>
		static string Run(string program, string arguments)
		{
			var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		/// <summary>Runs one print job and returns the path of the PDF that it made.</summary>
		static string Print(Action job)
		{
			// Starts one second early, so a PDF stamped within the same second as the call still
			// counts as new.
			DateTime started = DateTime.Now.AddSeconds(-1);
			job();
			// Polls 300 times at 100 ms, which gives about 30 seconds before the timeout.
			for (int i = 0; i < 300; i++)
			{
				// lpstat -o lists pending jobs, so empty output means the queue has drained.
				if (Run("lpstat", "-o").Trim().Length == 0)
				{
					var newest = new DirectoryInfo(PdfFolder).GetFiles("*.pdf").OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
					// The time check skips PDFs left by earlier tests, which would otherwise be
					// the newest file.
					if (newest != null && newest.LastWriteTime >= started)
						return newest.FullName;
				}
				Thread.Sleep(100);
			}
			throw new TimeoutException("No PDF was printed in " + PdfFolder);
		}

		static string Text(string pdf)
		{
			// The -layout option keeps columns, and "-" writes to stdout. Runs of spaces collapse
			// to one, so "Co    Ac" becomes "Co Ac".
			return Regex.Replace(Run("pdftotext", "-layout \"" + pdf + "\" -"), " +", " ");
		}

		/// <summary>
		/// Takes code and quantity pairs, so an odd count throws at i + 1. Point is always "2".
		/// </summary>
		static List<PrintItems> Items(params string[] itemsAndQuantities)
		{
			var items = new List<PrintItems>();
			for (int i = 0; i < itemsAndQuantities.Length; i += 2)
				items.Add(new PrintItems { Item = itemsAndQuantities[i], Point = "2", Qnty = itemsAndQuantities[i + 1] });
			return items;
		}

		[Fact]
		public void CancelReceiptPrintsTicketAndTwelveHourTimes()
		{
			string text = Text(Print(() => _printer.PrintCancel("Brand", "T-1", "Corner Shop", "Evening", "TK-501", 7,
				DrawTime, 40m, new DateTime(2026, 12, 13, 15, 6, 7), "logo")));

			Assert.Contains("CANCEL RECEIPT", text);
			Assert.Contains("Terminal ID: T-1", text);
			Assert.Contains("Terminal Name: Corner Shop", text);
			Assert.Contains("Ticket ID: TK-501", text);
			// Dates read day/month/two-digit year. Draw DT stops at minutes, while Slip DT adds
			// seconds.
			Assert.Contains("Draw DT: 13/12/26 03:05 PM", text);
			Assert.Contains("Play Points: 40", text);
			Assert.Contains("Slip DT: 13/12/26 03:06:07 PM", text);
		}

		[Fact]
		public void ClaimReceiptPrintsClaimPoints()
		{
			string text = Text(Print(() => _printer.PrintClaim("Brand", "T-1", "Corner Shop", "Evening", "TK-502", 7,
				DrawTime, 40m, 360m, new DateTime(2026, 12, 13, 9, 1, 2), "logo")));

			Assert.Contains("CLAIM RECEIPT", text);
			Assert.Contains("Ticket ID: TK-502", text);
			Assert.Contains("Play Points: 40", text);
			Assert.Contains("Claim Points: 360", text);
			Assert.Contains("Slip DT: 13/12/26 09:01:02 AM", text);
		}

		[Fact]
		public void SaleReportPrintsEveryTotalAndTheBonusByDefault()
		{
			string text = Text(Print(() => _printer.PrintSaleReport("Brand", "T-1", "Corner Shop", new DateTime(2026, 12, 1),
				new DateTime(2026, 12, 13), 5000m, 3200m, 1800m, 250m, 75m, 1475m, DrawTime, "logo")));

			Assert.Contains("RETAILER SALE REPORT", text);
			// The report range uses a four-digit year, unlike the slip times.
			Assert.Contains("Date From : 01/12/2026", text);
			Assert.Contains("Date To: 13/12/2026", text);
			Assert.Contains("Play Points: 5000", text);
			Assert.Contains("Win Points: 3200", text);
			Assert.Contains("End Points: 1800", text);
			Assert.Contains("Profit: 250", text);
			Assert.Contains("Retailer Bonus: 75", text);
			// The default call prints a zero operator balance.
			Assert.Contains("Operator Balance : 0", text);
			Assert.Contains("NTP Points: 1475", text);
			Assert.Contains("Report as on: 13/12/26 03:05:00 PM", text);
		}

		[Fact]
		public void SaleReportWithoutOperatorCommissionLeavesOutTheBonus()
		{
			string text = Text(Print(() => _printer.PrintSaleReport("Brand", "T-1", "Corner Shop", new DateTime(2026, 12, 1),
				new DateTime(2026, 12, 13), 5000m, 3200m, 1800m, 250m, 75m, 1475m, DrawTime, "logo", false, 920m)));

			Assert.DoesNotContain("Retailer Bonus", text);
			// Without operator commission the bonus line is gone, and the passed balance of 920
			// follows Profit directly.
			Assert.Contains("Profit: 250\nOperator Balance : 920\n", text);
		}

		[Fact]
		public void DoubleRowTicketPacksThreeItemsALineUnderABarcodeOfItsCode()
		{
			string pdf = Print(() => _printer.PrintTicket("Brand", "GST-9", "T-1", "Corner Shop", "Evening", 7, DrawTime, DrawTime,
				40m, Items("A12", "5", "B07", "3", "C33", "10", "D41", "2"), "880012345678", "logo", true, true, 20m));
			string text = Text(pdf);

			Assert.Contains("GST No.-GST-9", text);
			Assert.Contains("B.code - 880012345678", text);
			Assert.Contains("Order No. 7", text);
			// The header repeats once for each of the three columns.
			Assert.Contains("Co Ac Qt Co Ac Qt Co Ac Qt", text);
			// Four items fill one line of three, and the fourth starts a new line. Each quantity
			// is prefixed with '*'.
			Assert.Contains("A12 *5 B07 *3 C33 *10\nD41 *2\n", text);
			Assert.Contains("Qty. 20 Total Amount. 40", text);
			Assert.Contains("**Duplicate**", text);

			// The temp name comes from the PDF name, and -singlefile makes pdftoppm write exactly
			// page + ".png".
			string page = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(pdf));
			Run("pdftoppm", "-r 300 -png -singlefile \"" + pdf + "\" \"" + page + "\"");
			using (var bitmap = new Bitmap(page + ".png"))
			{
				var reader = new BarcodeReader();
				reader.Options.TryHarder = true;
				// Decode returns null when no barcode is found. The next line then throws, which
				// fails the test.
				Result barcode = reader.Decode(bitmap);
				Assert.Equal(BarcodeFormat.CODE_128, barcode.BarcodeFormat);
				Assert.Equal("880012345678", barcode.Text);
			}
		}

		[Fact]
		public void SingleRowTicketPutsEachQuantityUnderItsHeader()
		{
			// A null barcode string must still print the ticket.
			string pdf = Print(() => _printer.PrintTicket("Brand", "GST-9", "T-1", "Corner Shop", "Evening", 7, DrawTime, DrawTime,
				10m, Items("A12", "5", "B07", "3"), null, "logo", false, false, 8m));
			string text = Text(pdf);

			Assert.Contains("Co Ac Qt\nA12 *5\nB07 *3\n", text);
			Assert.DoesNotContain("**Duplicate**", text);
			string words = Run("pdftotext", "-bbox \"" + pdf + "\" -");
			// Reads xMin from the first word box whose text is exactly the given word.
			// Assert.Equal then allows 1.0 point of difference.
			Func<string, double> left = word => double.Parse(Regex.Match(words, "xMin=\"([0-9.]+)\"[^>]*>" + Regex.Escape(word) + "<").Groups[1].Value, CultureInfo.InvariantCulture);
			Assert.Equal(left("Qt"), left("*5"), 1.0);
			Assert.Equal(left("Qt"), left("*3"), 1.0);
		}

		[Fact]
		public void TicketWithNoItemsPrintsHeadersAndFooter()
		{
			string text = Text(Print(() => _printer.PrintTicket("Brand", "GST-9", "T-1", "Corner Shop", "Evening", 7, DrawTime, DrawTime,
				0m, new List<PrintItems>(), "", "logo", false, true, 0m)));

			// With no items nothing lies between the header and the price line, yet the header,
			// price and totals all print.
			Assert.Contains("Co Ac Qt Co Ac Qt Co Ac Qt\nPer Comb. price Amount.2.00\nQty. 0 Total Amount. 0\n", text);
		}

		/// <summary>
		/// In double row, results go four to a line with a leading space. Otherwise each result
		/// gets its own line.
		/// </summary>
		[Theory]
		[InlineData(true, "Dr. 13-12-26 03:05 PM\n 17 42 08 91\n 63 25\n")]
		[InlineData(false, "Dr. 13-12-26 03:05 PM\n17\n42\n08\n91\n63\n25\n")]
		public void ResultSheetPrintsFourResultsALineOnlyInDoubleRow(bool doubleRow, string expected)
		{
			// Empty quantities leave only Item filled, as result entries need.
			var results = Items("17", "", "42", "", "08", "", "91", "", "63", "", "25", "");
			string text = Text(Print(() => _printer.PrintResult("Brand", DrawTime, results, 1, doubleRow)));

			Assert.Contains("Brand\nVelnovio Result\n", text);
			Assert.Contains(expected, text);
		}
	}
}
