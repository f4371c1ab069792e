/*
 * Decides whether the current consignment can be submitted by collecting every blocking problem as
 * a localized message in CommonObjects.Errors, with duplicate texts dropped. The post-date check
 * uses time from the SOAP service and falls back to local time when the call fails. A failed call
 * also clears HasInternetConnection, which later checks report as an error.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Renvirel.Document;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Settings;
using CyvaNia;

namespace Renvirel.Processing
{
	static class Validity
	{
		/// <summary>
		/// The message box appears only on the change from connected to disconnected, so repeated
		/// failures show it once.
		/// </summary>
		public static void HandleNoInternetConnection()
		{
			if (CommonObjects.HasInternetConnection == true)
			{
				CommonObjects.HasInternetConnection = false;

				MultiLanguage.ShowGenerallyMessageBox(
						"connecting_to_renvirel_failed",
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Any exception, not only network errors, leads to local time being returned and the
		/// connection being marked as lost.
		/// </summary>
		public static DateTime GetHungarianNetworkTimeAndHandleExceptionIfRequire()
		{
			try
			{
				return CommonObjects.VpSOAPClient.GetValidDateTime();
			}
			catch (Exception exception)
			{
				HandleNoInternetConnection();
				ExceptionHandler.WriteHandledExceptionToLog(exception, "getValidDateTime");
                return DateTime.Now;
			}
		}

        /// <summary>
        /// Compares dates as yyyy-MM-dd strings, so only the calendar day matters. Once offline it
        /// uses the local clock without calling the service.
        /// </summary>
        static Boolean IsSelectedToday()
        {
            String hungarianDateString;

            if (CommonObjects.HasInternetConnection)
                hungarianDateString = GetHungarianNetworkTimeAndHandleExceptionIfRequire().ToString("yyyy-MM-dd");
            else
                hungarianDateString = DateTime.Now.ToString("yyyy-MM-dd");

            return CommonObjects.SelectedPostDate.ToString("yyyy-MM-dd") == hungarianDateString;
        }

		public static Boolean IsValidPostDate()
		{
            if (IsSelectedToday())
            {
                //At benyújtás napján a felhasználó hétvégét választott
                if (!HighDatesSettings.IsWorkday(DateTime.Now.Date))
                    return false;
            }

            //Vagy hétköznap van, de a választott postázdás dátuma ellentmond a maximum engedélyezett benyújtási óránál
            if (IsSelectedToday() && 
                GetHungarianNetworkTimeAndHandleExceptionIfRequire().Hour >= ApplicationSettings.DayLimitHour)
                return false;

            return true;
		}

		/// <summary>
		/// Every check runs and adds its own error, so the user sees all problems at once. Callers
		/// need at least one consignment page, because ConsignmentPages[0] is read without a check.
		/// </summary>
		public static Boolean VerifyConsignmentsAndConnectionState()
		{
			CommonObjects.Errors.Clear();

			if (CommonObjects.Balance < CommonObjects.TotalCost)
				AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("dont_have_needed_amount"));

            if (!IsValidPostDate())
                AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("incorrect_post_date"));

            if (!CommonObjects.ConsignmentPages[0].IsAddressPage())
                AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("first_page_must_address_page"));

		    if (CommonObjects.IsUploadedOnce)
		        AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("document_already_uploaded"));

			if (CommonObjects.HasInternetConnection == false)
			{
				AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("no_internet_connection_found"));
			}

			if (CommonObjects.AddressPages.Count == 0)
			{
				AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("doesnot_contains_address_page"));
			}

			// The missing-sender error is added when any address page's return box lacks an
			// address and no return address was inserted through AddReturnAddresses.
			Boolean isReturnAddressEmpty = true;
			foreach (var addressPage in CommonObjects.AddressPages)
			{
				if (addressPage.IsValidAddressPageByHardValidation() == false)
				{
					AddErrorIfNotContains(string.Format(
							LanguageSettings.GetSimpleTextValueOfGenerallyForm("wrong_address_at_page"),
							addressPage.PageNumber));
				}

				if (addressPage.ReturnAddressBox.ContainsAddress() == false)
				{
					isReturnAddressEmpty = false;
				}
			}

			if (isReturnAddressEmpty == false && CommonObjects.IsInsertedReturnAddress == false)
			{
				AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("dont_given_sender_address"));
			}
			
			if (CommonObjects.Extends == MailExtends.RegisteredWithAcknowledgement)
			{
				// All consignments must have the same return-address lines as the first one,
				// compared in order. With no consignments All is true and no error is added.
				if (CommonObjects.Consignments.All(a => a.AddressPage.ReturnAddressBox.GetAddressLines().SequenceEqual(CommonObjects.Consignments[0].AddressPage.ReturnAddressBox.GetAddressLines())) == false)
				{
					AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("with_acknowledgment_some_sender_address"));
				}
			}

            if (CommonObjects.HasInternetConnection == false)
				AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("connection_to_service_is_failed"));

	        if (!CommonObjects.IsAuthenticated)
	        {
	            // The connection error code is appended only when ConnectionErrorCode is not
	            // empty.
	            AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("authentication_failed") +
	                                  (CommonObjects.ConnectionErrorCode == "" ? "" : ", " +
	                                   LanguageSettings.GetSimpleTextValueOfGenerallyForm("error_code") + " " +
	                                   CommonObjects.ConnectionErrorCode) + ".");
	        }

	        DeterminePageCountGreaterThan80();
	        if (CommonObjects.IsPageCountGreaterThan80)
	            AddErrorIfNotContains(LanguageSettings.GetSimpleTextValueOfGenerallyForm("page_count_gt_80"));

            return CommonObjects.Errors.Count == 0;
		}

        /// <summary>
        /// A consignment trips the flag only when it exceeds both the C5/6 and the C4 limits; the
        /// first such consignment ends the search.
        /// </summary>
        static void DeterminePageCountGreaterThan80()
        {
            CommonObjects.IsPageCountGreaterThan80 = false;

            foreach (var consignment in CommonObjects.Consignments)
            {
                if (consignment.PageCount > ConsignmentRuleVerifier.MAX_PAGE_COUNT_IN_C5_6)
                {
                    if (consignment.PageCount <= ConsignmentRuleVerifier.MAX_PAGE_COUNT_IN_C4)
                        continue;

                    CommonObjects.IsPageCountGreaterThan80 = true;

                    return;
                }
            }
        }

	    /// <summary>
	    /// Matching is by exact text, so each distinct message appears once.
	    /// </summary>
	    static void AddErrorIfNotContains(String errorText)
	    {
	        if (!CommonObjects.Errors.Contains(errorText))
	            CommonObjects.Errors.Add(errorText);
	    }
	}
}
