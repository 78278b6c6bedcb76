/*
 * Prints fixed-layout slips on a narrow roll: cancel and claim receipts, a retailer sale report, a
 * sale ticket with a Code128 barcode, and a result sheet. Each public Print method copies its
 * arguments into instance fields and sets _SelectedReport. It then builds a PrintDocument with
 * 10-unit margins, attaches printHandler and calls Print. printHandler reads the fields back,
 * draws the logo, then draws the one layout _SelectedReport names, moving a running y position
 * down after each line. The fields hold only the latest call's data, and values from earlier calls
 * stay in fields the next layout does not set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using Zen.Barcode;
using WinPrinting.Properties;

namespace WinPrinting
{
	/// <summary>
	/// All state is per instance, so the data a Print method stores is what printHandler draws for
	/// that same call.
	/// </summary>
	public class WinPrint
	{

		/// <summary>
		/// Chooses the layout printHandler draws. Each public Print method sets it just before
		/// printing, so it always matches the fields that call filled.
		/// </summary>
		enum ReportType
		{
			CancelPrint,
			ClaimPrint,
			ReportPrint,
			TicketPrint,
			ResultPrint
		}


		#region Fonts defination
		/// <summary>
		/// Line spacing comes from the fixed offsets below, not from these sizes, so a larger font
		/// needs a matching larger offset or lines overlap.
		/// </summary>
		private Font _printFontHeader = new Font("Arial", 11, System.Drawing.FontStyle.Bold);
		private Font _printFontHeaderbrand = new Font("Arial", 15, System.Drawing.FontStyle.Bold);
		private Font _printFontReportName = new Font("Arial", 10, System.Drawing.FontStyle.Regular);
		private Font _printFonthowtoplaymsg = new Font("Arial", 5, System.Drawing.FontStyle.Bold);
		private Font _printFontDetailsDatacolm = new Font("Arial", 7, System.Drawing.FontStyle.Regular);
		private Font _printFontDetailsDataBold = new Font("Arial", 7, System.Drawing.FontStyle.Bold);
		private Font _printFontReportDatas = new Font("Arial", 8, System.Drawing.FontStyle.Regular);
		private Font _printFontDetailsData = new Font("Arial", 8, System.Drawing.FontStyle.Regular);
		private Font _printFontReportDatasBold = new Font("Arial", 9, System.Drawing.FontStyle.Bold);
		private Font _printFontSmall = new Font("Arial", 8, System.Drawing.FontStyle.Regular);
		private Font _printBarcode = new Font("Arial", 10, System.Drawing.FontStyle.Bold);

		/// <summary>
		/// Filled by the public Print methods and read only by printHandler. Each method overwrites
		/// just the fields its own layout shows.
		/// </summary>
		private string _printBrandName;
		private string _terminalCode;
		private string _terminalName;
		private string _drawName;
		/// <summary>
		/// Shown as the "Ticket ID" text on cancel and claim receipts. The ticket layout uses
		/// _barcode instead.
		/// </summary>
		private string _Barcode;
		private int _gameID;
		private DateTime _drawTime;
		private decimal _playPoint;
		private DateTime _cancelTime;
		/// <summary>
		/// Shared by two layouts: the claim amount on a claim receipt and the "Win Points" total on
		/// the sale report.
		/// </summary>
		private decimal _claimPoint;
		private decimal _endPoint;
		private DateTime _claimTime;
		private DateTime _reportDateFrom;
		private DateTime _reportDateTo;
		private DateTime _reportTime;
		/// <summary>
		/// Shared by two layouts: "Play Points" on the sale report and "Total Amount" on a ticket.
		/// </summary>
		private decimal _totalSalePoint;
		private decimal _totalCommiPoint;
		private decimal _totalBonusPoint;
		private decimal _totalNTP;



		
		private DateTime _ticketTime;
		/// <summary>
		/// Ticket code drawn both as a Code128 image and as centred text. When it is null or empty,
		/// the whole barcode block is skipped.
		/// </summary>
		private string _barcode;
		private string _logo;
		/// <summary>
		/// When true, the ticket ends with a centred "**Duplicate**" line.
		/// </summary>
		private bool _DuplicatePrint;
		/// <summary>
		/// When false, the sale report leaves out its "Retailer Bonus" line.
		/// </summary>
		private bool _PrintOptrCommi;
		private decimal _RetailerBalance;
		/// <summary>
		/// Switches between one entry per line and a grid: three item/quantity pairs per line on
		/// tickets, four items per line on result sheets.
		/// </summary>
		private bool _DoubleRow;
		/// <summary>
		/// Printed on the ticket exactly as passed in. It is not summed from _details.
		/// </summary>
		private decimal _totalQnty;
		private int _gametypeID;
		#endregion

		#region Print paper page settings
		/// <summary>
		/// Used both as the page margin and as the x and y where drawing starts, so xStart and the
		/// first ypos are both 10.
		/// </summary>
		private int intMargin = 10;
		/// <summary>
		/// Width used for centring: x = (200 - width) / 2. For example, a string 120 wide starts at
		/// x = 40.
		/// </summary>
		private int intDocumentSize = 200;
		/// <summary>
		/// Vertical steps added to ypos after each line: 13 for dense ticket and result lines, 18
		/// for normal lines, 25 after a report title.
		/// </summary>
		private int intOffset_Smallest = 13;
		private int intOffset_Small = 18;
		private int intOffset_Medium = 25;
		private int intOffset_Mediumbrand = 27;
		private int intOffset_Large = 40;
		/// <summary>
		/// Passed as the height to the barcode drawer, and also added to ypos after the image.
		/// </summary>
		private int intBarcodeHeight = 40;
		private string _printGSTNo;
		#endregion
		/// <summary>
		/// Entries drawn by the ticket and result layouts. Only Item and Qnty are read, and the
		/// list must not be null for those two layouts because its Count is read.
		/// </summary>
		List<PrintItems> _details;
		List<PrintResultItems> _resultdata;
		#region Report Printing events

		/// <summary>
		/// Set by each public Print method before Print is called. printHandler branches on it.
		/// </summary>
		private ReportType _SelectedReport;

		/// <summary>
		/// Stores the cancel receipt data, then prints one page at once. The PrintDocument is
		/// disposed when the using block ends, after Print returns.
		/// </summary>
		public void PrintCancel(string printBrandName, string terminalCode, string terminalName, string drawName, string Barcode, int gameID,
			DateTime drawtime, decimal playPoint, DateTime cancelTime, string logo)
		{

			_printBrandName = printBrandName;
			_terminalCode = terminalCode;
			_terminalName = terminalName;
			_drawName = drawName;
			_Barcode = Barcode;
			_gameID = gameID;
			_drawTime = drawtime;
			_playPoint = playPoint;
			_cancelTime = cancelTime;
			_logo = logo;

			_SelectedReport = ReportType.CancelPrint;

			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Margins.Left = intMargin;
				pd.DefaultPageSettings.Margins.Right = intMargin;
				pd.DefaultPageSettings.Margins.Top = intMargin;
				pd.DefaultPageSettings.Margins.Bottom = intMargin;
				// A new PrintDocument is made on every call, so the handler is attached exactly
				// once per document. Since the handler never sets HasMorePages, one page is
				// printed.
				pd.PrintPage += new PrintPageEventHandler(printHandler);
				pd.Print();
			}


		}

		/// <summary>
		/// Same flow as PrintCancel, with the claimed points and claim time added for the claim
		/// receipt.
		/// </summary>
		public void PrintClaim(string printBrandName, string terminalCode, string terminalName, string drawName, string Barcode, int gameID,
			DateTime drawtime, decimal playPoint, decimal claimPoint, DateTime ClaimTime, string logo)
		{

			_printBrandName = printBrandName;
			_terminalCode = terminalCode;
			_terminalName = terminalName;
			_drawName = drawName;
			_Barcode = Barcode;
			_gameID = gameID;
			_drawTime = drawtime;
			_playPoint = playPoint;
			_claimPoint = claimPoint;
			_claimTime = ClaimTime;
			_logo = logo;

			_SelectedReport = ReportType.ClaimPrint;

			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Margins.Left = intMargin;
				pd.DefaultPageSettings.Margins.Right = intMargin;
				pd.DefaultPageSettings.Margins.Top = intMargin;
				pd.DefaultPageSettings.Margins.Bottom = intMargin;
				pd.PrintPage += new PrintPageEventHandler(printHandler);
				pd.Print();
			}


		}

		/// <summary>
		/// Stores the totals for the sale report. retailerName goes into _terminalName and
		/// totalClaimPoint into _claimPoint. By default the bonus line is printed and the balance
		/// shows 0.
		/// </summary>
		public void PrintSaleReport(string printBrandName, string terminalCode, string retailerName, DateTime reportDateFrom, DateTime reportDateTo,
			decimal totalSalePoint, decimal totalClaimPoint,decimal totalEndPoint, decimal totalCommiPoint, decimal totalBonusPoint, decimal totalNTP, DateTime reportTime, string logo, bool PrintOptrCommi = true, decimal RetailerBalance = 0)
		{

			_printBrandName = printBrandName;
			_terminalCode = terminalCode;
			_terminalName = retailerName;
			_reportDateFrom = reportDateFrom;
			_reportDateTo = reportDateTo;
			_totalSalePoint = totalSalePoint;
			_claimPoint = totalClaimPoint;
			_endPoint = totalEndPoint;
			_totalCommiPoint = totalCommiPoint;
			_totalBonusPoint = totalBonusPoint;
			_totalNTP = totalNTP;
			_reportTime = reportTime;
			_logo = logo;
			_SelectedReport = ReportType.ReportPrint;
			_PrintOptrCommi = PrintOptrCommi;
			_RetailerBalance = RetailerBalance;
			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Margins.Left = intMargin;
				pd.DefaultPageSettings.Margins.Right = intMargin;
				pd.DefaultPageSettings.Margins.Top = intMargin;
				pd.DefaultPageSettings.Margins.Bottom = intMargin;
				pd.PrintPage += new PrintPageEventHandler(printHandler);
				pd.Print();
			}


		}

		/// <summary>
		/// Stores the ticket header, the Details entries and the barcode, then prints. Details must
		/// be non-null, and TotalQnty and totalPoint are printed as given.
		/// </summary>
		public void PrintTicket(string printBrandName, string gstno,string terminalCode, string terminalName, string drawName, int gameID, DateTime drawTime, DateTime TicketTime,
									decimal totalPoint, List<PrintItems> Details, string barcode, string logo,bool Duplicate,bool DoubleRow, decimal TotalQnty)
		{
			_printBrandName = printBrandName;
			_printGSTNo = gstno;
			_terminalCode = terminalCode;
			_terminalName = terminalName;
			_drawName = drawName;
			_gameID = gameID;
			_drawTime = drawTime;
			_ticketTime = TicketTime;
			_totalSalePoint = totalPoint;
			_details = Details;
			_barcode = barcode;
			_logo = logo;
			_DuplicatePrint = Duplicate;
			_SelectedReport = ReportType.TicketPrint;
			_DoubleRow = DoubleRow;
			_totalQnty = TotalQnty;
			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Margins.Left = intMargin;
				pd.DefaultPageSettings.Margins.Right = intMargin;
				pd.DefaultPageSettings.Margins.Top = intMargin;
				pd.DefaultPageSettings.Margins.Bottom = intMargin;
				pd.PrintPage += new PrintPageEventHandler(printHandler);
				pd.Print();

			}

		}

		/// <summary>
		/// Stores the brand, draw time and the entries for a result sheet. With DoubleRow true, the
		/// entries print four per line.
		/// </summary>
		public void PrintResult(string printBrandName, DateTime drawTime, List<PrintItems> Details, int GameTypeID, bool DoubleRow)
		{
			_printBrandName = printBrandName;
			_drawTime = drawTime;
			_details = Details;
			_SelectedReport = ReportType.ResultPrint;
			_DoubleRow = DoubleRow;
			_gametypeID = GameTypeID;

			using (var pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Margins.Left = intMargin;
				pd.DefaultPageSettings.Margins.Right = intMargin;
				pd.DefaultPageSettings.Margins.Top = intMargin;
				pd.DefaultPageSettings.Margins.Bottom = intMargin;
				pd.PrintPage += new PrintPageEventHandler(printHandler);
				pd.Print();
				
			}

		}




		#endregion

		#region Printing Handler

		/// <summary>
		/// Runs once per page that the PrintDocument raises. It draws the shared logo, then exactly
		/// one layout chosen by _SelectedReport, moving ypos down by fixed offsets.
		/// </summary>
		private void printHandler(Object sender, PrintPageEventArgs e)
		{
			int xStart = intMargin;
			int ypos = intMargin;
			Image logoImage = Resources.LogoN;
			// The logo is centred with the same (200 - width) / 2 formula, and everything after it
			// starts below the logo's height.
			e.Graphics.DrawImage(logoImage, ((intDocumentSize - logoImage.Width) / 2), ypos, logoImage.Width, logoImage.Height );
			ypos += logoImage.Height;
			// The image is disposed as soon as it has been drawn, since only its pixels were
			// needed for this page.
			logoImage.Dispose();

			#region Cancel Report
			if (_SelectedReport == ReportType.CancelPrint)
			{
				// Receipt title centred by its measured width. The 25-unit step after it separates
				// the title from the detail lines.
				String prnString = "CANCEL RECEIPT";
				SizeF s = e.Graphics.MeasureString(prnString, _printFontReportName);
				e.Graphics.DrawString(prnString, _printFontReportName, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);

				ypos += intOffset_Medium;

				prnString = "Terminal ID:   " + _terminalCode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Terminal Name:   " + _terminalName;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Ticket ID:   " + _Barcode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// Two-digit year and a 12-hour clock with an AM/PM marker. The slip time further
				// down also shows seconds.
				prnString = "Draw DT:   " + _drawTime.ToString("dd/MM/yy hh:mm tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Play Points:   " + _playPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Slip DT:   " + _cancelTime.ToString("dd/MM/yy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

			}
			#endregion

			#region Claim Report
			else if (_SelectedReport == ReportType.ClaimPrint)
			{
				String prnString = "CLAIM RECEIPT";
				SizeF s = e.Graphics.MeasureString(prnString, _printFontReportName);
				e.Graphics.DrawString(prnString, _printFontReportName, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);

				
				ypos += intOffset_Medium;

				prnString = "Terminal ID:   " + _terminalCode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Terminal Name:   " + _terminalName;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Ticket ID:   " + _Barcode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Draw DT:   " + _drawTime.ToString("dd/MM/yy hh:mm tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Play Points:   " + _playPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// _claimPoint here is the value passed to PrintClaim. The sale report uses the
				// same field for its total.
				prnString = "Claim Points:   " + _claimPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Slip DT:   " + _claimTime.ToString("dd/MM/yy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;


			}
			#endregion

			#region Sale Report
			else if (_SelectedReport == ReportType.ReportPrint)
			{
				String prnString = "RETAILER SALE REPORT";
				SizeF s = e.Graphics.MeasureString(prnString, _printFontReportName);
				e.Graphics.DrawString(prnString, _printFontReportName, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);

				ypos += intOffset_Medium;

				prnString = "Terminal ID:  " + _terminalCode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Terminal Name:   " + _terminalName;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Date From :  " + _reportDateFrom.ToString("dd/MM/yyyy");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Date To:  " + _reportDateTo.ToString("dd/MM/yyyy");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Play Points:  " + _totalSalePoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Win Points:  " + _claimPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "End Points:  " + _endPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "Profit:  " + _totalCommiPoint.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// Skipping this line moves every later line up by one 18-unit step.
				if (_PrintOptrCommi)
				{
					prnString = "Retailer Bonus:  " + _totalBonusPoint.ToString();
					e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
					ypos += intOffset_Small;
				}

				// Prints the RetailerBalance argument, which is 0 when the caller leaves it out.
				prnString = "Operator Balance :  " + _RetailerBalance.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				prnString = "NTP Points:  " + _totalNTP.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// Last line of the report, so ypos is not advanced after it.
				prnString = "Report as on: " + _reportTime.ToString("dd/MM/yy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);

			}

			#endregion


			#region Ticket print
			else if (_SelectedReport == ReportType.TicketPrint)
			{
				String prnString = _printBrandName;
				SizeF s = e.Graphics.MeasureString(prnString, _printFontHeader);
				e.Graphics.DrawString(prnString, _printFontHeader, Brushes.Black, ((intDocumentSize - s.Width) / 2), (float)ypos);
				ypos += intOffset_Small;

				 prnString = "GST No.-" + _printGSTNo;
				 s = e.Graphics.MeasureString(prnString, _printFontDetailsDatacolm);
				e.Graphics.DrawString(prnString, _printFontDetailsDatacolm, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);
				ypos += intOffset_Small;


				prnString = "B.code - " + _barcode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;

				prnString = "Order No. " + _gameID.ToString();
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;

				prnString = "Cnt. Time " + _ticketTime.ToString("dd/MM/yyyy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;

				prnString = "Retailer ID - " + _terminalCode;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;

				prnString = "Retailer Name - " + _terminalName;
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;


				prnString = "Contest DT: " + _drawTime.ToString("dd/MM/yyyy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;


				
				// Header column offsets for three item/quantity pairs per row. Each must line up
				// with the matching offsets used for the data rows below.
				int xQntyTitle = 44;
				int xItemTitle2 = 66;
				int xQntyTitle2 = 108;
				int xItemTitle3 = 130;
				int xQntyTitle3 = 172;

				// Data columns sit a few units left of the header columns (40 vs 44, 105 vs 108),
				// so the "*" before each quantity lands under its "Qt" header. The single-row
				// header also uses xQnty, so header and data line up there too.
				int xQnty = 40;
				int xItem2 = 67;
				int xQnty2 = 105;
				int xItem3 = 132;
				int xQnty3 = 170;

				if (_DoubleRow)
				{

					e.Graphics.DrawString("Co Ac", _printFontDetailsDatacolm, Brushes.Black, (float)xStart, (float)ypos);
					e.Graphics.DrawString("Qt", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xQntyTitle), (float)ypos);
					e.Graphics.DrawString("Co Ac", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xItemTitle2), (float)ypos);
					e.Graphics.DrawString("Qt", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xQntyTitle2), (float)ypos);
					e.Graphics.DrawString("Co Ac", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xItemTitle3), (float)ypos);
					e.Graphics.DrawString("Qt", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xQntyTitle3), (float)ypos);

				}
				else
				{
					e.Graphics.DrawString("Co Ac", _printFontDetailsDatacolm, Brushes.Black, (float)xStart, (float)ypos);
					e.Graphics.DrawString("Qt", _printFontDetailsDatacolm, Brushes.Black, (float)(xStart + xQnty), (float)ypos);
				}
				ypos += intOffset_Small;


				// Count is read on every page. An empty list draws only the headers and totals,
				// but a null list throws here.
				int numofPlays = _details.Count;
				//Print the Sale details
				if (_DoubleRow)
				{
					// Steps three entries per line. With 7 entries i takes 0, 3 and 6, and at i =
					// 6 both guards fail, so the last line holds one pair.
					for (int i = 0; i < numofPlays; i += 3)
					{
						e.Graphics.DrawString(_details[i].Item, _printFontDetailsDataBold, Brushes.Black, (float)xStart, (float)ypos);
						e.Graphics.DrawString("*" + _details[i].Qnty, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xQnty), (float)ypos);

						// These guards keep i + 1 and i + 2 inside the list when the count is not
						// a multiple of three.
						if(i < numofPlays-1)
						{
							e.Graphics.DrawString(_details[i+1].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem2), (float)ypos);
							e.Graphics.DrawString("*" + _details[i+1].Qnty, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xQnty2), (float)ypos);
						}
						if (i < numofPlays - 2)
						{
							e.Graphics.DrawString(_details[i+2].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem3), (float)ypos);
							e.Graphics.DrawString("*" + _details[i+2].Qnty, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xQnty3), (float)ypos);

						}
						
						ypos += intOffset_Smallest;
					}
				}
				else
				{
					for (int i = 0; i < numofPlays; i++)
					{
						e.Graphics.DrawString(_details[i].Item, _printFontDetailsDataBold, Brushes.Black, (float)xStart, (float)ypos);
						e.Graphics.DrawString("*" + _details[i].Qnty, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xQnty), (float)ypos);
						ypos += intOffset_Smallest;

					}


				}

				// Fixed text that is not derived from any field.
				prnString = "Per Comb. price Amount.2.00";
				e.Graphics.DrawString(prnString, _printFontDetailsDatacolm, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// Quantity and total come straight from the PrintTicket arguments, formatted with
				// the default decimal ToString.
				prnString = "Qty. " + _totalQnty.ToString() + "  Total Amount. " + _totalSalePoint.ToString();
				e.Graphics.DrawString(prnString, _printFontDetailsDataBold, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Smallest;

				prnString = "(INCL. OF ALL GST)";
				e.Graphics.DrawString(prnString, _printFontDetailsDatacolm, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// Uses the clock at the moment the page is drawn, not _ticketTime, so a reprint
				// shows a new time here.
				prnString = "Print On " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;
				
				//Start Print Barcode
				if (!String.IsNullOrEmpty(_barcode))
				{
					Image img = BarcodeDrawFactory.GetSymbology(BarcodeSymbology.Code128).Draw(_barcode, intBarcodeHeight);
					// The image is stretched to 1.1 times its width and centred on that wider
					// size. For example, a 150-wide image is drawn 165 wide at x = (200 - 165) / 2
					// = 17.5.
					e.Graphics.DrawImage(img, (intDocumentSize - img.Width * 1.1f) / 2, ypos, img.Width * 1.1f, img.Height);
					img.Dispose();
					// ypos advances by the requested height rather than img.Height, so the text
					// below assumes the drawer honoured that height.
					ypos += intBarcodeHeight;

					// The barcode string is printed centred under the image so it can be read by
					// eye.
					s = e.Graphics.MeasureString(_barcode, _printBarcode);
					e.Graphics.DrawString(_barcode, _printBarcode, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);
					ypos += intOffset_Small;
				}


				if (_DuplicatePrint)
				{
					prnString = "**Duplicate**";
					s = e.Graphics.MeasureString(prnString, _printFontSmall);
					e.Graphics.DrawString(prnString, _printFontSmall, Brushes.Black, (intDocumentSize - s.Width) / 2, (float)ypos);
					ypos += intOffset_Small;

				}
			}
			#endregion
			#region Result print
			else if (_SelectedReport == ReportType.ResultPrint)
			{
				// Result sheet: brand centred, then a fixed title and the draw time on their own
				// lines.
				String prnString = _printBrandName;
				SizeF s = e.Graphics.MeasureString(prnString, _printFontHeader);
				e.Graphics.DrawString(prnString, _printFontHeader, Brushes.Black, ((intDocumentSize - s.Width) / 2), (float)ypos);
				ypos += intOffset_Small;

				prnString = "Velnovio Result";
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				// One extra unit, so this step is 14 rather than 13.
				ypos += intOffset_Smallest + 1;

				prnString = "Dr. " + _drawTime.ToString("dd-MM-yy hh:mm tt");
				e.Graphics.DrawString(prnString, _printFontReportDatas, Brushes.Black, (float)xStart, (float)ypos);
				ypos += intOffset_Small;

				// In double-row mode, items start at xStart plus these offsets: x = 35, 60, 85 and
				// 110. Single-row mode draws at xStart.
				int xItem = 25;
				int xItem2 = 50;
				int xItem3 = 75;
				int xItem4 = 100;

				int numofPlays = _details.Count;
				//Print the Sale details
				if (_DoubleRow)
				{
					// Steps four entries per line. With 6 entries i takes 0 and 4. At i = 4 only
					// the i < 5 guard passes, so the second line shows two items.
					for (int i = 0; i < numofPlays; i += 4)
					{
						e.Graphics.DrawString(_details[i].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem), (float)ypos);

						if (i < numofPlays - 1)
						{
							e.Graphics.DrawString(_details[i + 1].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem2), (float)ypos);
						}
						if (i < numofPlays - 2)
						{
							e.Graphics.DrawString(_details[i + 2].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem3), (float)ypos);

						}
						// Each guard keeps i + k inside the list when the count is not a multiple
						// of four.
						if (i < numofPlays - 3)
						{
							e.Graphics.DrawString(_details[i + 3].Item, _printFontDetailsDataBold, Brushes.Black, (float)(xStart + xItem4), (float)ypos);

						}

						ypos += intOffset_Smallest;
					}
				}
				else
				{
					for (int i = 0; i < numofPlays; i++)
					{
						e.Graphics.DrawString(_details[i].Item, _printFontDetailsDataBold, Brushes.Black, (float)xStart, (float)ypos);
						ypos += intOffset_Smallest;
					}
				}

			}
			#endregion



		}
		#endregion
	}


	/// <summary>
	/// Holds one string per entry. The _resultdata field keeps a list of these.
	/// </summary>
	class PrintResultItems
	{
		public string resultDatas { get; set; }
	}
	/// <summary>
	/// One entry of a ticket or result sheet. Item is drawn as given, and Qnty is drawn with a "*"
	/// prefix on tickets.
	/// </summary>
	public class PrintItems
	{

		public string Item { get; set; }
		public string Point { get; set; }
		public string Qnty { get; set; }
	}

}
