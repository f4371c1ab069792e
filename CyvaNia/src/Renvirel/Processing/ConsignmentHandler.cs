/*
 * Recognizes the pages of a merged consignment PDF, splits them into consignments and rebuilds the
 * document after manual edits, all through shared state in CommonObjects.
 * RebuildAndRecognizeConsignment fixes the order: merge the source PDFs, redraw overlaid
 * addresses, re-read the pages while keeping per-box flags, recognize, then group pages into
 * consignments. Page numbers are 1-based, as the pageNumber - 1 indexing and the last
 * consignment's page count show, while flags carried across a re-read are keyed by list index. The
 * return-box checks write per-page states that the consignment-level check then reduces to one
 * verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renvirel.DirectoryStructure;
using Renvirel.Document;
using Renvirel.Language;
using Renvirel.Settings;
using CyvaNia;
using CyvaNia.Document;

namespace Renvirel.Processing
{
	static class ConsignmentHandler
	{
        /// <summary>
        /// Makes the one-page index shift in PrepareConsignmentToReRecognize happen only once;
        /// nothing here resets it, so later re-reads use the indices unchanged.
        /// </summary>
        static bool IsCorrectedDifferentAddressPage = false;

		public static void AddReturnAddresses(PdfFile pdf, List<string> addressLines)
		{
			// Marks that a return address was inserted; Validity uses this flag to skip its
			// missing-sender error.
			TextDocumentHandler.AddReturnAddressToAllAddressPages(pdf, addressLines, CommonObjects.AddressPages);
			CommonObjects.IsInsertedReturnAddress = true;
		}

		public static void MergeSourcePdfsToOutputPdf()
		{
		    string pathToInputPdf = TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment);
            PdfManager.MergePdfs(pathToInputPdf, CommonObjects.SourcePdfFiles.ToArray());
		}

        /// <summary>
        /// Re-reading replaces every ConsignmentPage object, so the user's overlay and forced flags
        /// are copied out by list index first and written back onto the new pages afterwards.
        /// </summary>
        public static void PrepareConsignmentToReRecognize(PdfFile pdf)
        {
            TextDocumentHandler.MakePreviews(pdf);
            CommonObjects.Previews = TextDocumentHandler.GetPreviews(BitmapManager.Side.Width, Constants.PICTURE_WIDTH);

            List<OverlayedAddressBox> tempOverlayedBoxes = new List<OverlayedAddressBox>();
            var tempForcedBoxPositions = new List<KeyValuePair<Int32, AddressBoxType>>();

            for (int pageNum = 0; pageNum < CommonObjects.ConsignmentPages.Count; pageNum++)
            {
                if (CommonObjects.ConsignmentPages[pageNum].MainAddressBox.IsOverLayed)
                    tempOverlayedBoxes.Add(new OverlayedAddressBox(pageNum, AddressBoxType.Main,
                        CommonObjects.ConsignmentPages[pageNum].MainAddressBox.TrimmedActualContent));
                if (CommonObjects.ConsignmentPages[pageNum].ReturnAddressBox.IsOverLayed)
                    tempOverlayedBoxes.Add(new OverlayedAddressBox(pageNum, AddressBoxType.Return,
                        CommonObjects.ConsignmentPages[pageNum].ReturnAddressBox.TrimmedActualContent));

                if (CommonObjects.ConsignmentPages[pageNum].MainAddressBox.IsForced)
                    tempForcedBoxPositions.Add(new KeyValuePair<Int32, AddressBoxType>(pageNum, AddressBoxType.Main));
                if (CommonObjects.ConsignmentPages[pageNum].ReturnAddressBox.IsForced)
                    tempForcedBoxPositions.Add(new KeyValuePair<Int32, AddressBoxType>(pageNum, AddressBoxType.Return));
            }

            // An inserted different-address page pushes every later page down by one, so the saved
            // indices move by +1 (index 2 becomes 3); the static flag stops a second shift on
            // later calls.
            if (CommonObjects.IsInsertedDifferentAddressPage && !IsCorrectedDifferentAddressPage)
            {
                var tmpTempOverlayedBoxes = new List<OverlayedAddressBox>();
                var tmpTempForcedBoxPositions = new List<KeyValuePair<Int32, AddressBoxType>>();

                foreach (var overlayedBox in tempOverlayedBoxes)
                    tmpTempOverlayedBoxes.Add(new OverlayedAddressBox(overlayedBox.PageNumber + 1, overlayedBox.AddressBoxType,
                        overlayedBox.TopMostContent));

                foreach (var forcedBoxPositions in tempForcedBoxPositions)
                    tmpTempForcedBoxPositions.Add(new KeyValuePair<Int32, AddressBoxType>(forcedBoxPositions.Key + 1, 
                        forcedBoxPositions.Value));

                tempOverlayedBoxes = tmpTempOverlayedBoxes;
                tempForcedBoxPositions = tmpTempForcedBoxPositions;

                IsCorrectedDifferentAddressPage = true;
            }

            // Fresh page objects carry none of the saved flags; the two loops below restore them
            // and expect the new list to be long enough for every shifted index.
            CommonObjects.ConsignmentPages = TextDocumentHandler.GetPagesOfPdf(pdf);

            for (int i = 0; i < tempOverlayedBoxes.Count; i++)
            {
                var currentPage = CommonObjects.ConsignmentPages[tempOverlayedBoxes[i].PageNumber];

                if (tempOverlayedBoxes[i].AddressBoxType == AddressBoxType.Main)
                {
                    currentPage.MainAddressBox.IsOverLayed = true;
                    currentPage.MainAddressBox.TopMostContent = tempOverlayedBoxes[i].TopMostContent;
                }

                if (tempOverlayedBoxes[i].AddressBoxType == AddressBoxType.Return)
                {
                    currentPage.ReturnAddressBox.IsOverLayed = true;
                    currentPage.ReturnAddressBox.TopMostContent = tempOverlayedBoxes[i].TopMostContent;
                }
            }

            // A forced flag only sets the flag; unlike the overlay loop it copies no content.
            for (int i = 0; i < tempForcedBoxPositions.Count; i++)
            {
                if (tempForcedBoxPositions[i].Value == AddressBoxType.Main)
                    CommonObjects.ConsignmentPages[tempForcedBoxPositions[i].Key].MainAddressBox.IsForced = true;
                else if (tempForcedBoxPositions[i].Value == AddressBoxType.Return)
                    CommonObjects.ConsignmentPages[tempForcedBoxPositions[i].Key].ReturnAddressBox.IsForced = true;
            }
        }

		public static void RecognizeConsignmentPages()
		{
		    RecognizeConsignmentPages(null);
		}

		/// <summary>
		/// Attachment and EmptySupplement pages are skipped. The first page from a
		/// DifferentAddressPage source is recognized and ends the loop, so pages after it stay
		/// unrecognized and get no progress report.
		/// </summary>
		public static void RecognizeConsignmentPages(ProgressInformer progressInformer)
		{
			foreach (var page in CommonObjects.ConsignmentPages)
			{
			    var pdfFileType = GetSourcePdfFileTypeOfPage(page.PageNumber);
                if (pdfFileType == SourcePdfFileType.DifferentAddressPage)
                {
                    page.RecognizeDocumentPage();

                    break;
                }

                if (pdfFileType != SourcePdfFileType.Attachment && pdfFileType != SourcePdfFileType.EmptySupplement)
				    page.RecognizeDocumentPage();

			    if (progressInformer != null)
			        progressInformer.NewPageProcessed();
			}
		}

		/// <summary>
		/// Walks the source files until the running page total reaches the given 1-based page. With
		/// files of 3 and 2 pages, page 4 passes 3 and stops at 3 + 2 = 5, giving file 1, while
		/// page 3 stays in file 0. A page past the last file indexes beyond SourcePdfFiles.
		/// </summary>
		static SourcePdfFileType GetSourcePdfFileTypeOfPage(int page)
		{
			int maxSourceFileIndex = 0;
            // The increment step runs ++index first, so GetEffectiveEndPageOf(index - 1) returns
            // the total pages of all files before the one now being tested.
            for (int maximumPageOfPreviusSourceFiles = 0; page > (maximumPageOfPreviusSourceFiles + CommonObjects.SourcePdfFiles[maxSourceFileIndex].PageCount);
                                                          ++maxSourceFileIndex, maximumPageOfPreviusSourceFiles = GetEffectiveEndPageOf(maxSourceFileIndex - 1))
                ;

			return CommonObjects.SourcePdfFiles[maxSourceFileIndex].SourceType;
		}

		/// <summary>
		/// Returns the total page count of source files 0 through the given index inclusive.
		/// </summary>
		static int GetEffectiveEndPageOf(int maxSourceFileIndex)
		{
			int sum = 0;
			for (int i = 0; i <= maxSourceFileIndex; i++)
			{
				sum += CommonObjects.SourcePdfFiles[i].PageCount;
			}
			return sum;
		}

		/// <summary>
		/// Adds exactly one state per address page, in AddressPages order.
		/// </summary>
		public static void CheckReturnAddressBoxStates()
		{
			int page = 0;
			CommonObjects.ReturnBoxStatesOfPages.Clear();
			foreach (ConsignmentPage adressPage in CommonObjects.AddressPages)
			{
				if (adressPage.ReturnAddressBox.TrimmedActualContent != "")
				{
					// Text that is present but fails to parse as an address, or parses but is not
					// flagged valid, counts as Invalid.
					if ((adressPage.ReturnAddressBox.ContainsAddress()) == true && adressPage.ReturnAddressBox.Data.IsValidAddress == true)
					{
						CommonObjects.ReturnBoxStatesOfPages.Add(ReturnBoxState.Valid);
					}
					else
					{
						CommonObjects.ReturnBoxStatesOfPages.Add(ReturnBoxState.Invalid);
					}
				}
				else if (adressPage.ReturnAddressBox.ContainsNonWhitePixel == true)
				{
					CommonObjects.ReturnBoxStatesOfPages.Add(ReturnBoxState.Invalid);
				}
				else
				{
					CommonObjects.ReturnBoxStatesOfPages.Add(ReturnBoxState.Enpty);
				}
				page++;
			}
		}

		public static void CheckConsignmentReturnBoxState()
		{
			// Checks go from strictest to loosest. An empty state list makes All return true, so
			// it counts as AllAreValid.
			if (CommonObjects.ReturnBoxStatesOfPages.All(state => state == ReturnBoxState.Valid))
			{
				CommonObjects.ConsignmentReturnBoxState = ConsignmentReturnBoxStates.AllAreValid;
			}
			else if (CommonObjects.ReturnBoxStatesOfPages.All(state => state != ReturnBoxState.Enpty))
			{
				CommonObjects.ConsignmentReturnBoxState = ConsignmentReturnBoxStates.AllContainsInformation;
			}
			else
			{
				CommonObjects.ConsignmentReturnBoxState = ConsignmentReturnBoxStates.AtLeastOneIsEmpty;
			}

		}

		/// <summary>
		/// Each address page starts a consignment that runs up to the page before the next address
		/// page. With address pages 1 and 4 in a 6-page document, the results are (1, 3 pages) and
		/// (4, 6 - 4 + 1 = 3 pages).
		/// </summary>
		public static void MakeConsignmentsList()
		{
			CommonObjects.Consignments.Clear();

			Int32 startPage;
			Int32 pageCount;

			for (int i = 0; i < CommonObjects.AddressPages.Count; i++)
			{
				startPage = CommonObjects.AddressPages[i].PageNumber;

				if (i != CommonObjects.AddressPages.Count - 1)
					pageCount = CommonObjects.AddressPages[i + 1].PageNumber - startPage;
				else
					pageCount = CommonObjects.ConsignmentPages.Count - startPage + 1;

                Console.WriteLine("pageStart: {0}, pageCount: {1}", startPage, pageCount);

                // A count below 1 means AddressPages is not in strictly ascending page order, for
                // example when two entries share a page number.
                if (pageCount < 1)
                    throw new DocumentException("The page count of consingnment is invalid, because the page count must be greater than or equal to 1. Page count: (" +
                                                 pageCount + ").");

                CommonObjects.Consignments.Add(new Consignment(CommonObjects.AddressPages[i], startPage, pageCount));
			}
		}

        /// <summary>
        /// Works on the output PDF. A box with visible marks is covered first so the typed address
        /// is not drawn over the old content.
        /// </summary>
        public static void ReWriteOverlayedAddresses()
        {
            foreach (var addressPage in CommonObjects.AddressPages)
            {
                if (addressPage.MainAddressBox.IsOverLayed)
                {
                    if (addressPage.MainAddressBox.ContainsNonWhitePixel)
                        TextDocumentHandler.OverLayMainBoxOnOutputPdf(addressPage.PageNumber);

                    TextDocumentHandler.AddMainAddress(LocalStructure.PathToOutputPdf, addressPage.PageNumber, 
                                                       addressPage.MainAddressBox.GetAddressLines());
                }

                if (addressPage.ReturnAddressBox.IsOverLayed)
                {
                    if (addressPage.ReturnAddressBox.ContainsNonWhitePixel)
                        TextDocumentHandler.OverLayReturnBoxOnOutputPdf(addressPage.PageNumber);

                    TextDocumentHandler.AddReturnAddress(LocalStructure.PathToOutputPdf, addressPage.PageNumber,
                                                         addressPage.ReturnAddressBox.GetAddressLines());
                }
            }
        }

        /// <summary>
        /// Overlays are redrawn before the re-read, and PrepareConsignmentToReRecognize reads the
        /// old pages' flags before it replaces them, so the edited state carries over.
        /// </summary>
        public static void RebuildAndRecognizeConsignment()
        {
            MergeSourcePdfsToOutputPdf();
            ReWriteOverlayedAddresses();
            PrepareConsignmentToReRecognize(PdfFile.Consignment);
            RecognizeConsignmentPages();
            MakeConsignmentsList();
        }

        public static void SetToOtherPage(Int32 pageNumber)
        {
            CommonObjects.ConsignmentPages[pageNumber - 1].IsIgnored = true;
        }

        /// <summary>
        /// Forcing both boxes makes the page count as an address page on the next re-read, since
        /// the forced flags are carried across it.
        /// </summary>
        public static void SetToAddressPage(Int32 pageNumber)
        {
            CommonObjects.ConsignmentPages[pageNumber - 1].IsIgnored = false;

            CommonObjects.ConsignmentPages[pageNumber - 1].MainAddressBox.IsForced = true;
            CommonObjects.ConsignmentPages[pageNumber - 1].ReturnAddressBox.IsForced = true;
        }

        /// <summary>
        /// Pages are promoted only when the recognizer reports a merged mail with at least one
        /// invalid address page and the soft-validation threshold is met. Each page that then
        /// passes soft validation is forced and has both boxes marked valid, so hard validation
        /// later finds them acceptable.
        /// </summary>
        public static void SetAddressPagesToForcedOfMergedMail()
        {
            var recognizer = new MergedMailRecognizer(CommonObjects.Consignments, CommonObjects.AddressPages);

            if (recognizer.IsMergedMail() && recognizer.HasInvalidAddressPage() && 
                recognizer.CanUseSoftAddressValidationMode(ApplicationSettings.MinValidAddressPercentageForSoftAddressValidation))
            {
                foreach (var invalidAddressPage in recognizer.InvalidAddressPages)
                {
                    if (invalidAddressPage.IsValidAddressPageBySoftValidation())
                    {
                        SetToAddressPage(invalidAddressPage.PageNumber);

                        invalidAddressPage.IsForcedAddressPage = true;

                        invalidAddressPage.MainAddressBox.Data.IsValidAddress = true;
                        invalidAddressPage.ReturnAddressBox.Data.IsValidAddress = true;
                    }
                }
            }
        }
	}
}
