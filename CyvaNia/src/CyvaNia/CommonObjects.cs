using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Renvirel;
using Renvirel.Document;
using Renvirel.Net;

namespace CyvaNia
{
    /// <summary>
    /// Process-wide state of one print job: the pages and consignments of the document, the order
    /// options and the state of the connection to the service.
    /// </summary>
    internal static class CommonObjects
    {
        public static WebServiceClient VpSOAPClient;
        public static UserInterfaceForm UiForm;

        #region Connection
        public static bool HasInternetConnection = true;
        public static bool IsAuthenticated = false;
        /// <summary>
        /// An empty string means no error.
        /// </summary>
        public static string ConnectionErrorCode = "";
        public static double Balance;
        #endregion

        #region Document
        private static int? pageCount;
        /// <summary>
        /// Throws while no page count is set, like CommonData.DirectoryID, so a caller can fall
        /// back to counting the pages of the PDF.
        /// </summary>
        public static int PageCount
        {
            get
            {
                if (pageCount == null)
                    throw new RenvirelException("PageCount is not set.");
                return pageCount.Value;
            }
        }

        public static void SetPageCount(int count)
        {
            pageCount = count;
        }

        public static List<SourcePdfFile> SourcePdfFiles = new List<SourcePdfFile>();
        public static List<ConsignmentPage> ConsignmentPages = new List<ConsignmentPage>();
        public static List<Consignment> Consignments = new List<Consignment>();
        public static List<Bitmap> Previews = new List<Bitmap>();
        public static List<ReturnBoxState> ReturnBoxStatesOfPages = new List<ReturnBoxState>();
        public static ConsignmentReturnBoxStates ConsignmentReturnBoxState;

        /// <summary>
        /// The address pages of the document, in page order.
        /// </summary>
        public static List<ConsignmentPage> AddressPages
        {
            get { return ConsignmentPages.Where(page => page.IsAddressPage()).ToList(); }
        }

        public static bool IsInsertedDifferentAddressPage = false;
        public static bool IsInsertedReturnAddress = false;
        public static bool IsPageCountGreaterThan80 = false;
        #endregion

        #region Order
        public static MailExtends Extends = MailExtends.None;
        public static DateTime SelectedPostDate;
        public static double TotalCost;
        public static bool IsUploadedOnce = false;
        public static List<string> Errors = new List<string>();
        #endregion
    }
}
