/*
 * Downloads the tariff XML into the temp root and fills a two-level price table from it. The
 * static constructor demands that ApplicationSettings be loaded, otherwise the first use of the
 * class throws a TypeInitializationException and the class stays unusable. LoadSettings clears the
 * table, downloads, parses all sixteen prices and only then sets IsLoaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using Renvirel;
using Renvirel.DirectoryStructure;
using Renvirel.Net;


namespace Renvirel.Settings
{
    /// <summary>
    /// Holds the postage price list read from the downloaded tariff XML, keyed first by zone
    /// ("hungary", "europe") and then by price item. Prices are written with a decimal point.
    /// </summary>
    internal static class PriceListSettings
    {

        public static string PriceListFilePath;
        private static XmlDocument xDoc;

        public static Dictionary<string, Dictionary<string, double>> Price;
        
        public static bool IsLoaded = false;

        static PriceListSettings()
        {
            // Fixed when the class initializes, so a later change of TempRoot does not move it;
            // each download writes here and LoadSettings reads it back.
            PriceListFilePath = LocalStructure.TempRoot + "\\tmp_tariff.xml";
            xDoc = new XmlDocument();
            
            Price = new Dictionary<string, Dictionary<string, double>>();

            // The check runs after the fields are set, but a throw from a static constructor still
            // makes every later access to the class fail.
            if (!ApplicationSettings.IsLoaded)
            {
                throw new SettingsNotLoadException("LocalSettings are not loaded.");
            }

        }

        public static void DownloadPriceListFile()
        {
            // A false result from the download aborts the load with SettingsException before the
            // file is opened.
            if (!WebDavClient.DownloadPriceList(PriceListFilePath))
            {
                throw new SettingsException("Can't download the tariff file.");
            }
        }

        public static void LoadSettings()
        {
            // Cleared first so a reload does not hit duplicate-key errors on Add; if the download
            // then fails, Price stays empty and IsLoaded is false.
            Price.Clear(); 
            IsLoaded = false;
            DownloadPriceListFile();

            // FileMode.Open throws if the file is missing; the using block closes the stream as
            // soon as the document is parsed.
            using (FileStream fs = new FileStream(PriceListFilePath, FileMode.Open))
            {
                xDoc.Load(fs);
            }

            Price.Add("hungary", new Dictionary<string, double>());

            // Each value is read by absolute XPath and parsed with the invariant culture, so
            // "125.5" gives 125.5 whatever the machine locale. A missing node makes
            // SelectSingleNode return null and InnerText throw, which stops the load midway.
            Price["hungary"].Add("basic_addresspage", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/page_prices/basic_addresspage").InnerText, CultureInfo.InvariantCulture));
            Price["hungary"].Add("other_page", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/page_prices/other_page").InnerText, CultureInfo.InvariantCulture));

            Price["hungary"].Add("color", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/extra_charges/color").InnerText, CultureInfo.InvariantCulture));
            Price["hungary"].Add("L4", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/extra_charges/L4").InnerText, CultureInfo.InvariantCulture));
            Price["hungary"].Add("priority", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/extra_charges/priority").InnerText, CultureInfo.InvariantCulture));
            Price["hungary"].Add("recorded", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/extra_charges/recorded").InnerText, CultureInfo.InvariantCulture));
            Price["hungary"].Add("recorderd_with_acknowledgement", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/extra_charges/recorderd_with_acknowledgement").InnerText, CultureInfo.InvariantCulture));

            Price["hungary"].Add("annual_archival", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/hungary/e_services/annual_archival").InnerText, CultureInfo.InvariantCulture));



            // The europe table uses the same eight keys as hungary, read from the europe branch of
            // the XML.
            Price.Add("europe", new Dictionary<string, double>());

            Price["europe"].Add("basic_addresspage", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/page_prices/basic_addresspage").InnerText, CultureInfo.InvariantCulture));
            Price["europe"].Add("other_page", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/page_prices/other_page").InnerText, CultureInfo.InvariantCulture));

            Price["europe"].Add("color", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/extra_charges/color").InnerText, CultureInfo.InvariantCulture));
            Price["europe"].Add("L4", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/extra_charges/L4").InnerText, CultureInfo.InvariantCulture));
            Price["europe"].Add("priority", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/extra_charges/priority").InnerText, CultureInfo.InvariantCulture));
            Price["europe"].Add("recorded", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/extra_charges/recorded").InnerText, CultureInfo.InvariantCulture));
            Price["europe"].Add("recorderd_with_acknowledgement", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/extra_charges/recorderd_with_acknowledgement").InnerText, CultureInfo.InvariantCulture));

            Price["europe"].Add("annual_archival", Convert.ToDouble(xDoc.DocumentElement.SelectSingleNode("/tariff/europe/e_services/annual_archival").InnerText, CultureInfo.InvariantCulture));


            // Set only after all sixteen entries are in; any earlier exception leaves it false
            // with a partly filled table.
            IsLoaded = true;
        }




    }
}
