/*
 * Calls each slip method of one WinPrint in turn with fixed sample data, so the same terminal,
 * shop and draw appear on the cancel, claim, report, ticket and result slips.
 */
using System;
using System.Collections.Generic;
using WinPrinting;

namespace Example
{
	/// <summary>
	/// Prints each of the five slips once on the default printer.
	/// </summary>
	class Program
	{
		static void Main()
		{
			var printer = new WinPrint();
			// Shared draw time; the slips print it to the minute, without seconds.
			var drawTime = new DateTime(2026, 12, 13, 15, 30, 0);
			var now = DateTime.Now;

			printer.PrintCancel("Lucky Star", "T-1001", "Corner Shop", "Evening Draw", "TK-55501", 7, drawTime, 40m, now, "logo.png");
			printer.PrintClaim("Lucky Star", "T-1001", "Corner Shop", "Evening Draw", "TK-55502", 7, drawTime, 40m, 360m, now, "logo.png");
			printer.PrintSaleReport("Lucky Star", "T-1001", "Corner Shop", new DateTime(2026, 12, 1), new DateTime(2026, 12, 13),
				5000m, 3200m, 1800m, 250m, 75m, 1475m, now, "logo.png", true, 920m);

			var items = new List<PrintItems>
			{
				new PrintItems { Item = "A12", Point = "2", Qnty = "5" },
				new PrintItems { Item = "B07", Point = "2", Qnty = "3" },
				new PrintItems { Item = "C33", Point = "2", Qnty = "10" },
				new PrintItems { Item = "D41", Point = "2", Qnty = "2" }
			};
			// The final 20 is printed as the ticket's quantity total. It is passed in, not summed
			// from the items, and here it matches 5+3+10+2.
			printer.PrintTicket("Lucky Star", "27AAPFU0939F1ZV", "T-1001", "Corner Shop", "Evening Draw", 7, drawTime, now,
				40m, items, "880012345678", "logo.png", false, true, 20m);

			var results = new List<PrintItems>();
			// Result entries set only Item; Point and Qnty stay unset.
			foreach (var result in new[] { "17", "42", "08", "91", "63", "25" })
				results.Add(new PrintItems { Item = result });
			printer.PrintResult("Lucky Star", drawTime, results, 1, true);
		}
	}
}
