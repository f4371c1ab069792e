/*
 * Loads the program's settings from an XML file into static fields and turns the address-box
 * corners into pixel coordinates. LoadSettings walks the parameters and documenthandlers sections
 * and parses numbers with the invariant culture, except the day-limit hour. It then requires the
 * root directory, both loaded Ghostscript argument strings, the PDF resolution, the main box
 * corners and both differences, and throws if any is missing. The pixel getters convert the
 * millimetre fields on every read through MeasureTransfer. PDF pixels use PdfResolution with a
 * bottom-left origin, and image pixels use ImageResolution with y flipped against the A4 height,
 * so LoadSettings must run before these getters are read.
 */
using System;
using System.Globalization;
using System.Xml;

using Renvirel;
using Renvirel.Utils;
using Renvirel.DirectoryStructure;

namespace Renvirel.Settings
{
    /// <summary>
    /// Static settings read from applicationsettings.xml; -1 marks a value that has not been
    /// loaded.
    /// </summary>
    public class ApplicationSettings
    {
        /// <summary>
        /// Set to true only as the last step of a LoadSettings call that passes the required-value
        /// check. LoadSettings never resets any field, so a second call keeps earlier values for
        /// entries the file no longer holds.
        /// </summary>
        public static bool IsLoaded = false;

        /// <summary>
        /// Dots per inch used for the PDF pixel coordinates; it must be loaded before any Pdf...PX
        /// property is read.
        /// </summary>
        public static float PdfResolution = -1f;
        /// <summary>
        /// Parsed from day_limit_hour. Nothing here checks it, so it stays -1 if the entry is
        /// absent.
        /// </summary>
        public static int DayLimitHour = -1;

        /// <summary>
        /// Both line heights stay -1 when their entries are absent, and the final check in
        /// LoadSettings does not catch that.
        /// </summary>
        public static float LineHeight_Main = -1f;
        public static float LineHeight_Return = -1f;

        /// <summary>
        /// Fixed resolutions that the config file does not override.
        /// </summary>
        public static float ImageResolution = 200f;
        /// <summary>
        /// Like ImageResolution, this is fixed in code and never read from the settings file.
        /// </summary>
        public static float PreviewResolution = 96f;
        /// <summary>
        /// Address box corners in millimetres, in PDF space with the origin at the bottom left.
        /// </summary>
        public static float PdfMainAddressBoxMM_Llx = -1f;
        /// <summary>
        /// Filled from the address_rectangle entries. LoadSettings does not check that the
        /// lower-left corner really lies below and left of the upper-right one.
        /// </summary>
        public static float PdfMainAddressBoxMM_Lly = -1f;
        public static float PdfMainAddressBoxMM_Urx = -1f;
        public static float PdfMainAddressBoxMM_Ury = -1f;

        /// <summary>
        /// Example: 25.4 mm at a 300 dpi PdfResolution gives 300 pixels. Each read recalculates
        /// from the current fields.
        /// </summary>
        public static int PdfMainAddressBoxPX_LLx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfMainAddressBoxMM_Llx, PdfResolution)); } }
        /// <summary>
        /// Example: a lower-left y of 50 mm at 300 dpi gives 50 × 300 / 25.4 ≈ 590.55, which rounds
        /// to 591.
        /// </summary>
        public static int PdfMainAddressBoxPX_Lly { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfMainAddressBoxMM_Lly, PdfResolution)); } }
        public static int PdfMainAddressBoxPX_Urx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfMainAddressBoxMM_Urx, PdfResolution)); } }
        public static int PdfMainAddressBoxPX_Ury { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfMainAddressBoxMM_Ury, PdfResolution)); } }

        /// <summary>
        /// The return-box corners come from return_rectangle but are not part of the required
        /// check, so any of them may still be -1 after a successful load.
        /// </summary>
        public static float PdfReturnAddressBoxMM_Llx = -1f;
        public static float PdfReturnAddressBoxMM_Lly = -1f;
        public static float PdfReturnAddressBoxMM_Urx = -1f;
        public static float PdfReturnAddressBoxMM_Ury = -1f;

        /// <summary>
        /// An unloaded corner of -1 mm at 300 dpi converts to about -11.81 and rounds to -12, not
        /// to an error.
        /// </summary>
        public static int PdfReturnAddressBoxPX_LLx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfReturnAddressBoxMM_Llx, PdfResolution)); } }
        public static int PdfReturnAddressBoxPX_LLy { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfReturnAddressBoxMM_Lly, PdfResolution)); } }
        public static int PdfReturnAddressBoxPX_Urx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfReturnAddressBoxMM_Urx, PdfResolution)); } }
        public static int PdfReturnAddressBoxPX_Ury { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(PdfReturnAddressBoxMM_Ury, PdfResolution)); } }

        #region Office Box Address Coordinates

        #region INTERNAL ENDPOINTS
        /// <summary>
        /// x needs no flip because PDF space and image space share the left edge as origin.
        /// </summary>
        public static float BmpMainAddressBoxMM_Llx { get { return PdfMainAddressBoxMM_Llx; } }
        /// <summary>
        /// Image y runs downward, so y is flipped against the A4 height: 50 mm from the bottom
        /// becomes 247 mm from the top.
        /// </summary>
        public static float BmpMainAddressBoxMM_Lly { get { return Constants.A4_HEIGHT - PdfMainAddressBoxMM_Lly; } }
        public static float BmpMainAddressBoxMM_Urx { get { return PdfMainAddressBoxMM_Urx; } }
        /// <summary>
        /// After flipping, the upper-right y is numerically smaller than the lower-left y.
        /// </summary>
        public static float BmpMainAddressBoxMM_Ury { get { return Constants.A4_HEIGHT - PdfMainAddressBoxMM_Ury; } }


        /// <summary>
        /// The return box is flipped the same way as the main box: x is passed through and y is
        /// taken from the A4 height.
        /// </summary>
        public static float BmpReturnAddressBoxMM_Llx { get { return PdfReturnAddressBoxMM_Llx; } }
        public static float BmpReturnAddressBoxMM_Lly { get { return Constants.A4_HEIGHT - PdfReturnAddressBoxMM_Lly; } }
        public static float BmpReturnAddressBoxMM_Urx { get { return PdfReturnAddressBoxMM_Urx; } }
        public static float BmpReturnAddressBoxMM_Ury { get { return Constants.A4_HEIGHT - PdfReturnAddressBoxMM_Ury; } }

        /// <summary>
        /// Image pixels use ImageResolution, not PdfResolution.
        /// </summary>
        public static int BmpMainAddressBoxPX_Llx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpMainAddressBoxMM_Llx, ImageResolution)); } }
        /// <summary>
        /// Continuing the 247 mm example: at the fixed 200 dpi this gives 247 × 200 / 25.4 ≈
        /// 1944.88, rounded to 1945 pixels from the top.
        /// </summary>
        public static int BmpMainAddressBoxPX_Lly { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpMainAddressBoxMM_Lly, ImageResolution)); } }
        public static int BmpMainAddressBoxPX_Urx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpMainAddressBoxMM_Urx, ImageResolution)); } }
        /// <summary>
        /// Because of the flip, this pixel value is smaller than BmpMainAddressBoxPX_Lly, so in the
        /// image the box runs downward from Ury to Lly.
        /// </summary>
        public static int BmpMainAddressBoxPX_Ury { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpMainAddressBoxMM_Ury, ImageResolution)); } }


        /// <summary>
        /// If the return box was never loaded, the flipped y values become the A4 height plus 1 mm,
        /// which lies below the page.
        /// </summary>
        public static int BmpReturnAddressBoxPX_Llx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpReturnAddressBoxMM_Llx, ImageResolution)); } }
        public static int BmpReturnAddressBoxPX_Lly { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpReturnAddressBoxMM_Lly, ImageResolution)); } }
        public static int BmpReturnAddressBoxPX_Urx { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpReturnAddressBoxMM_Urx, ImageResolution)); } }
        public static int BmpReturnAddressBoxPX_Ury { get { return MeasureTransfer.RoundFromFloat(MeasureTransfer.MilimeterToPixel(BmpReturnAddressBoxMM_Ury, ImageResolution)); } }
        #endregion

        #endregion

        /// <summary>
        /// Both differences are required: loading fails unless the differences section sets diff_x
        /// and diff_y.
        /// </summary>
        public static float DiffMM_Y = -1f;
        public static float DiffMM_X = -1f;

        /// <summary>
        /// Fixed in code and never read from the settings file.
        /// </summary>
        public static string Extension_PsToImages = "png";

        /// <summary>
        /// Ghostscript arguments with the output file appended last; the -sOutputFile= value must
        /// directly follow this string.
        /// </summary>
        public static string gsArg_psToImages = "-q -sDEVICE=jpeg -dBATCH -dNOPAUSE -dJPEGQ=100 -dQFactor=1.0 -r450 -sOutputFile=";
        /// <summary>
        /// These two are loaded from the config file and must both be present for loading to
        /// succeed.
        /// </summary>
        public static string gsArg_psToPdf;
        /// <summary>
        /// Set from the pdf_to_images entry. If the entry appears more than once, the last one read
        /// wins.
        /// </summary>
        public static string gsArg_pdfToImages;

        public static string AddressBoxName = "address";

        /// <summary>
        /// These control-side names and AddressBoxName are fixed strings that LoadSettings never
        /// changes.
        /// </summary>
        public static string CtrSdLeft = "leftControlSide";
        public static string CtrSdRight = "rightControlSide";
        public static string CtrSdOver = "overControlSide";
        public static string CtrSdBottom = "bottomControlSide";

        /// <summary>
        /// Stays null until RootDirectory is first read.
        /// </summary>
        private static string rootDirectory = null;
        /// <summary>
        /// Loads the registry settings on first access, then caches the result; a null registry
        /// value is looked up again on each read.
        /// </summary>
        public static string RootDirectory
        {
            get
            {
                // Only a null cache triggers a lookup, so once a non-null value is cached, later
                // registry changes are not seen.
                if (rootDirectory == null)
                {
                    if (!RegistrySettings.IsLoaded)
                    {
                        // The registry is loaded at most once through this path, guarded by its
                        // own IsLoaded flag.
                        RegistrySettings.LoadRegistrySettings();
                    }
                    rootDirectory = RegistrySettings.RootDirectory;
                }
                // LoadSettings reads this property in its final check, so a null result there
                // makes the whole load fail.
                return rootDirectory;
            }
        }

        public static string LocalSettingsFile
        {
            // Built on each read from LocalStructure.ProgramRoot with a backslash-separated
            // relative path.
            get { return LocalStructure.ProgramRoot + @"\config\applicationsettings.xml"; }
        }

        #region DATA OF PSCONSIGNMENT
        /// <summary>
        /// The private setter means only LoadSettings can change this value. Before a load, or if
        /// the entry is absent, it keeps the double default of 0.
        /// </summary>
        public static double MinValidAddressPercentageForSoftAddressValidation { get; private set; }

        #endregion DATA OF PSCONSIGNMENT

        /// <summary>
        /// Reads the settings file into the static fields; a missing file or bad XML throws from
        /// Load.
        /// </summary>
        public static void LoadSettings()
        {
            // The whole file is parsed into memory first, and then the DOM is walked.
            XmlDocument xd = new XmlDocument();
            // Comments are skipped, so every entry read below is an element.
            using (XmlReader reader = XmlReader.Create(LocalSettingsFile, new XmlReaderSettings { IgnoreComments = true }))
            {
                // Malformed XML makes Load throw XmlException. In that case no field has been
                // changed yet, because parsing ends before any value is assigned.
                xd.Load(reader);
            }

            // Only direct children of the root element are examined. Section order does not
            // matter, elements with other names are skipped, and a repeated section overwrites
            // values set by an earlier one.
            foreach (XmlNode node in xd.DocumentElement.ChildNodes)
            {
                // Holds the flat name/value entries. Each child is matched by its name attribute,
                // not by its element name.
                if (node.Name == "parameters")
                {
                    foreach (XmlNode nnd in node.ChildNodes)
                    {
                        // An entry with no name attribute throws NullReferenceException here.
                        // Numbers are written with a decimal point, whatever the culture.
                        if (nnd.Attributes["name"].Value == "pdf_resolution")
                        {
                            // For example, the text " 300 " trims to "300" and becomes 300f. Empty
                            // text throws FormatException.
                            PdfResolution = (float)Convert.ToDouble(nnd.InnerText.Trim(), CultureInfo.InvariantCulture);
                        }
                        else if (nnd.Attributes["name"].Value == "day_limit_hour")
                        {
                            // No format provider is passed here, so the current culture applies. A
                            // value such as "5.5" throws FormatException.
                            DayLimitHour = Convert.ToInt32(nnd.InnerText.Trim());
                        }

                        else if (nnd.Attributes["name"].Value == "line_height_main")
                        {
                            // Parsed like pdf_resolution, with trimming and a decimal point.
                            LineHeight_Main = (float)Convert.ToDouble(nnd.InnerText.Trim(), CultureInfo.InvariantCulture);
                        }
                        else if (nnd.Attributes["name"].Value == "line_height_return")
                        {
                            LineHeight_Return = (float)Convert.ToDouble(nnd.InnerText.Trim(), CultureInfo.InvariantCulture);
                        }

                        else if (nnd.Attributes["name"].Value == "production_server_url")
                        {
                            // The server base URLs that RemoteStructure lets be replaced at run time.
                            RemoteStructure.ProductionServerUrl = nnd.InnerText.Trim();
                        }
                        else if (nnd.Attributes["name"].Value == "testing_server_url")
                        {
                            // Stored trimmed and as written, with no format check. An empty
                            // element gives an empty string.
                            RemoteStructure.TestingServerUrl = nnd.InnerText.Trim();
                        }

                        else if (nnd.Attributes["name"].Value == "min_valid_address_percentage_for_soft_address_validation")
                        {
                            // This value is not checked after loading; if absent it stays 0.
                            MinValidAddressPercentageForSoftAddressValidation = Convert.ToDouble(nnd.InnerText.Trim(), CultureInfo.InvariantCulture);
                        }
                    }
                }
                else if (node.Name == "documenthandlers")
                {
                    // The Ghostscript arguments, coordinates and differences all sit under
                    // documenthandlers/textdocumenthandler. Child elements with other names are
                    // skipped at each level.
                    foreach (XmlNode nnd in node.ChildNodes)
                    {
                        if (nnd.Name == "textdocumenthandler")
                        {
                            foreach (XmlNode nndd in nnd.ChildNodes)
                            {
                                // Each child of ghostscriptarguments must carry a name attribute,
                                // or the lookup below throws.
                                if (nndd.Name == "ghostscriptarguments")
                                {
                                    foreach (XmlNode nnddd in nndd.ChildNodes)
                                    {
                                        // A name matching neither argument is ignored.
                                        if (nnddd.Attributes["name"].Value == "postscript_to_pdf")
                                        {
                                            gsArg_psToPdf = nnddd.InnerText.Trim();
                                        }
                                        // This is a separate if rather than else-if, so every
                                        // entry is tested against both names. The result is the
                                        // same because one name can match only one of them.
                                        if (nnddd.Attributes["name"].Value == "pdf_to_images")
                                        {
                                            gsArg_pdfToImages = nnddd.InnerText.Trim();
                                        }

                                    }
                                }
                                else if (nndd.Name == "pdfcoordinates")
                                {
                                    // Only address_rectangle and return_rectangle are read here.
                                    // Other elements under pdfcoordinates are skipped without a
                                    // name lookup.
                                    foreach (XmlNode nnddd in nndd.ChildNodes)
                                    {
                                        if (nnddd.Name == "address_rectangle")
                                        {
                                            foreach (XmlNode nndddd in nnddd.ChildNodes)
                                            {
                                                // Every child element must carry a name attribute.
                                                if (nndddd.Attributes["name"].Value == "lower_left_x")
                                                {
                                                    // For example, "20.5" becomes 20.5f, in millimetres
                                                    // in PDF space.
                                                    PdfMainAddressBoxMM_Llx = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "lower_left_y")
                                                {
                                                    PdfMainAddressBoxMM_Lly = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "upper_right_x")
                                                {
                                                    PdfMainAddressBoxMM_Urx = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "upper_right_y")
                                                {
                                                    PdfMainAddressBoxMM_Ury = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                            }
                                        }
                                        else if (nnddd.Name == "return_rectangle")
                                        {
                                            // The same four corner names as the main box, written
                                            // to the return-box fields.
                                            foreach (XmlNode nndddd in nnddd.ChildNodes)
                                            {
                                                if (nndddd.Attributes["name"].Value == "lower_left_x")
                                                {
                                                    PdfReturnAddressBoxMM_Llx = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "lower_left_y")
                                                {
                                                    PdfReturnAddressBoxMM_Lly = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "upper_right_x")
                                                {
                                                    PdfReturnAddressBoxMM_Urx = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                                if (nndddd.Attributes["name"].Value == "upper_right_y")
                                                {
                                                    PdfReturnAddressBoxMM_Ury = (float)Convert.ToDouble(nndddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                                }
                                            }
                                        }
                                    }

                                }
                                else if (nndd.Name == "differences")
                                {
                                    // Unlike the rectangle sections, this loop looks at no element
                                    // names. Every child, whatever its tag, needs a name
                                    // attribute.
                                    foreach (XmlNode nnddd in nndd.ChildNodes)
                                    {
                                        if (nnddd.Attributes["name"].Value == "diff_x")
                                        {
                                            // Stored in millimetres. A value of exactly -1 would
                                            // fail the final check.
                                            DiffMM_X = (float)Convert.ToDouble(nnddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                        }
                                        if (nnddd.Attributes["name"].Value == "diff_y")
                                        {
                                            DiffMM_Y = (float)Convert.ToDouble(nnddd.InnerText.Trim(), CultureInfo.InvariantCulture);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only these values are required. A real value of exactly -1 would also count as
            // missing. DayLimitHour, the line heights and the return box are not checked.
            if (RootDirectory == null || gsArg_psToPdf == null || gsArg_pdfToImages == null || PdfResolution == -1f || PdfMainAddressBoxMM_Llx == -1f || PdfMainAddressBoxMM_Lly == -1f || PdfMainAddressBoxMM_Urx == -1f || PdfMainAddressBoxMM_Ury == -1f || DiffMM_X == -1f || DiffMM_Y == -1f)
            {
                // IsLoaded stays false whenever this is thrown.
                throw new RenvirelException("A helyi beállítófájlban nem szerepel minden érték!");
            }

            // Reached only when every required value is present, so IsLoaded true means the PDF
            // main box, resolution, differences, root directory and both loaded Ghostscript
            // strings are set.
            IsLoaded = true;
        }
    }
}
