/*
 * Prepares consignment PDFs for address handling. Ghostscript turns base.ps into base.pdf and
 * renders each page of a chosen PDF to numbered PNG previews. iTextSharp then reads the text
 * inside the main and return address regions of every page, and each page becomes a
 * ConsignmentPage with control strips around both boxes. Later calls white out an address box on
 * the output PDF and write new address lines into it. Calls must come in order: base.pdf must
 * exist before anything reads PdfFile.Input, and previews must be rendered before they are loaded.
 * GetPagesOfPdf also needs CyvaNia.CommonObjects.Previews to hold one preview per page. The box
 * coordinates, the current Ghostscript process and the optional ProgressInformer are static state
 * shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

using Renvirel.Settings;
using Renvirel.Document;
using Renvirel.Utils;

using Renvirel.DirectoryStructure;
using Microsoft.Win32;

namespace Renvirel.Processing
{
    /// <summary>
    /// Every member is static, so one set of box coordinates, one Ghostscript process slot and one
    /// progress sink serve the whole application.
    /// </summary>
    static class TextDocumentHandler
    {
        
        //main address
        private static float MainAddressLowerLeftX = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfMainAddressBoxMM_Llx, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
        /// <summary>
        /// These box corners are converted from the settings into PDF units only once, when the
        /// type is first initialized. A settings change made after that does not move the
        /// extraction regions.
        /// </summary>
        private static float MainAddressLowerLeftY = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfMainAddressBoxMM_Lly, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
        private static float MainAddressUpperRightX = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfMainAddressBoxMM_Urx, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont
        private static float MainAddressUpperRightY = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfMainAddressBoxMM_Ury, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont
        //return address
        private static float ReturnAddressLowerLeftX = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Llx, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
        private static float ReturnAddressLowerLeftY = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Lly, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
        private static float ReturnAddressUpperRightX = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Urx, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont
        private static float ReturnAddressUpperRightY = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Ury, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont

        /// <summary>
        /// These are the strip widths from DiffMM_X and DiffMM_Y, converted into the same PDF units
        /// as the boxes above.
        /// </summary>
        private static float differenceX = MeasureTransfer.MilimeterToPixel(ApplicationSettings.DiffMM_X, ApplicationSettings.PdfResolution);
        private static float differenceY = MeasureTransfer.MilimeterToPixel(ApplicationSettings.DiffMM_Y, ApplicationSettings.PdfResolution);

        /// <summary>
        /// This is the fixed area that OverLayMainBoxOnOutputPdf whites out. It is given with an
        /// upper-left origin and converted here to the lower-left origin that PDF rectangles use.
        /// </summary>
        private static CyvaNia.Processing.Area.LowerLeftOrigoArea overlayArea = new CyvaNia.Processing.Area.UpperLeftOrigoArea(new CyvaNia.Processing.Area.PointFloat(108f, 47f), 95f, 51f).ConvertToLowerLeftOrigoArea();

        /// <summary>
        /// This may stay null. Every progress report checks it first, so processing runs the same
        /// way without a listener.
        /// </summary>
        public static ProgressInformer ProgressInformer { get; set; }
        /// <summary>
        /// This holds the most recently started Ghostscript run. ConvertPostScriptToPdf and
        /// MakePreviews each replace it.
        /// </summary>
        private static Utils.GhostScriptProcess ghostScriptProcess;
        public static Utils.GhostScriptProcess GhostScriptProcess
        {
           get { return ghostScriptProcess; }
        }

        public static string GhostScriptExecutable
        {
            get {
                // The console executable name is built from the bit length, so a 64-bit system
                // gives gswin64c. That file lives under the bin folder of the install root found
                // in the registry.
                return System.IO.Path.Combine(GetPathToInstalledGs(), "bin", "gswin" + SystemInformationManager.ProcessorArchitectureInBitLength + "c");
            }
        }
        /// <summary>
        /// The install root is found by reading the GS_DLL value under HKLM\SOFTWARE\GPL
        /// Ghostscript\9.14 and dropping the last two path segments.
        /// </summary>
        static private string GetPathToInstalledGs()
        {
            RegistryView registryView = RegistryView.Registry32;
            // On a 64-bit system the 64-bit registry view is opened, so the key is read from the
            // native hive and not from the redirected 32-bit one.
            if (SystemInformationManager.ProcessorArchitectureInBitLength == 64)
            {
                registryView = RegistryView.Registry64;
            }

            RegistryKey gsRegKey; //HKEY_LOCAL_MACHINE\SOFTWARE\GPL Ghostscript\9.14 (64 bit) vagy Wow6432Node\SOFTWARE\GPL Ghostscript\9.14 (32 bit)
            RegistryKey pureGsRegKey;
            gsRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView); //ez lesz a HKEY_LOCAL_MACHINE-ra mutató kulcs
            pureGsRegKey = gsRegKey.OpenSubKey(@"SOFTWARE\GPL Ghostscript\9.14");
            // A missing key is reported as a NullReferenceException with its own message, so
            // callers cannot tell it apart from the missing-value case by exception type alone.
            if (pureGsRegKey == null)
            {
                throw new NullReferenceException("GhostScript registry key is not found.");
            }

            String pathToGs;
            try
            {
                // GetValue returns null when GS_DLL is absent. ToString then throws, and the catch
                // below rethrows that with a clearer message.
                pathToGs = pureGsRegKey.GetValue("GS_DLL").ToString();
            }
            catch (NullReferenceException)
            {
                throw new NullReferenceException("The GS_DLL value of GhostScript registry key is not found.");
            }
            pureGsRegKey.Close();
            gsRegKey.Close();

            String[] pathToGsParts = pathToGs.Split('\\');
            // The last two segments are dropped, which are the DLL file name and its folder. For
            // example, C:\A\B\bin\x.dll splits into five parts, GetRange(0, 3) keeps C:, A and B,
            // and they are joined back as C:\A\B.
            return pathToGsParts.ToList().GetRange(0, pathToGsParts.Length - 2).Aggregate((a, b) => a + @"\" + b);

        }

        //pdfecipo függely, base pdfbe konvertálása
        //File: base.ps
        public static void ConvertPostScriptToPdf()
        {
            // Both ends of the conversion are in the current temp input directory: base.ps is read
            // from there and base.pdf is written beside it.
            Utils.GhostScriptArguments gsArgs = new Utils.GhostScriptArguments(System.IO.Path.Combine(LocalStructure.GetPathToCurrent_TempInputDirectory(), "base.ps"), System.IO.Path.Combine(LocalStructure.GetPathToCurrent_TempInputDirectory(), "base.pdf"));
            // Downsampling and automatic filter choice are switched off, so images keep their
            // resolution. Colour and grey images are Flate-compressed and mono images use CCITT
            // fax encoding. Fonts are compressed and subset.
            gsArgs.AddArgumentSwitch(new String[]{

                        "-dNOPAUSE",
                        "-dBATCH",
                        "-dColorConversionStrategy=/LeaveColorUnchanged",
                        "-dCompatibilityLevel=1.4",
                        "-dPDFSETTINGS=/screen",

                        "-dCompressFonts=true",
                        "-dSubsetFonts=true",

                        "-dAutoFilterColorImages=false",
                        "-dDownsampleColorImages=false",
                        "-dDownsampleGrayImages=false",
                        "-dDownsampleMonoImages=false",
                        "-dColorImageFilter=/FlateEncode",
                        "-dGrayImageFilter=/FlateEncode",
                        "-dMonoImageFilter=/CCITTFaxEncode",

                        "-sDEVICE=pdfwrite"});

            // This PostScript is run before the input file. An empty NeverEmbed list means no font
            // is excluded from embedding.
            gsArgs.AddCodeUp(new String[]{ ".setpdfwrite <</NeverEmbed []>> setdistillerparams" });


            ghostScriptProcess = new Utils.GhostScriptProcessPsToPdf();
            // Each page Ghostscript reports is forwarded to the progress informer through
            // ghostScriptProcess_PageProcessed.
            ghostScriptProcess.PageProcessed += new GhostScriptPageProcessedEventHandler(ghostScriptProcess_PageProcessed);
            
            ghostScriptProcess.StartInfo = new ProcessStartInfo(GhostScriptExecutable, gsArgs.JointArguments);
            ghostScriptProcess.StartInfo.UseShellExecute = false;
            ghostScriptProcess.StartInfo.CreateNoWindow = true;
            ghostScriptProcess.Start();

            // The call blocks until Ghostscript exits. Success is then judged only by whether
            // base.pdf exists afterwards.
            ghostScriptProcess.WaitForExit();

            if (!File.Exists(LocalStructure.GetPathToCurrent_TempInputDirectory() + @"\base.pdf"))
            {
                throw new System.IO.FileNotFoundException("The base pdf didn't created.");
            }

        }

        /// <summary>
        /// The returned listener passes on only the text chunks that fall inside the given
        /// rectangle, in PDF units with the origin at the bottom left.
        /// LocationTextExtractionStrategy then orders those chunks by their position on the page.
        /// </summary>
        private static FilteredTextRenderListener GetRegionExtractionStrategy(float llx, float lly, float urx, float ury)
        {
            RenderFilter[] renderFilter = new RenderFilter[1];

            LocationTextExtractionStrategy locationTextExtractionStrategy = new LocationTextExtractionStrategy();
            renderFilter[0] = new RegionTextRenderFilter(new iTextSharp.text.Rectangle(llx, lly, urx, ury));

            return new FilteredTextRenderListener(locationTextExtractionStrategy, renderFilter);
        }

        /// <summary>
        /// Input always means base.pdf in the temp input directory. Any other value falls through
        /// to consignment.pdf in the temp output directory.
        /// </summary>
        public static String GetPathToPdfFile(PdfFile pdf)
        {
            if (pdf == PdfFile.Input)
                return LocalStructure.GetPathToCurrent_TempInputDirectory() + @"\base.pdf";

            return LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\consignment.pdf";
        }

        /// <summary>
        /// Each call opens a new reader, and the caller is responsible for closing it.
        /// </summary>
        private static PdfReader GetReaderByPdfFile(PdfFile pdf)
        {
            return new PdfReader(GetPathToPdfFile(pdf));
        }

        //pdf oldalon a cimnyelv szövege
        public static String GetMainAddressBoxContentOfConsignmentPage(PdfFile pdf, PdfReader pdfReader, int pageNumber)
        {
            // Text is read from the given page, which is numbered from 1 as iTextSharp expects.
            // Only the region inside the main address box is read, and surrounding whitespace is
            // trimmed. The caller's reader is used and left open.
            ITextExtractionStrategy texStratMainAddress = GetRegionExtractionStrategy(MainAddressLowerLeftX, MainAddressLowerLeftY, MainAddressUpperRightX, MainAddressUpperRightY);
            String mainAddressCont = PdfTextExtractor.GetTextFromPage(pdfReader, pageNumber, texStratMainAddress).Trim();
            texStratMainAddress = null;

            pdfReader = null;

            return mainAddressCont;
        }

        //pdf oldalon a visszacimnyelv szövege
        public static String GetReturnAddressBoxContentOfConsignmentPage(PdfFile pdf, PdfReader pdfReader, int pageNumber)
        {
            // The return address box is read the same way as the main one, and an empty box gives
            // an empty string.
            ITextExtractionStrategy texStratReturnAddress = GetRegionExtractionStrategy(ReturnAddressLowerLeftX, ReturnAddressLowerLeftY, ReturnAddressUpperRightX, ReturnAddressUpperRightY);
            String returnAddressCont = PdfTextExtractor.GetTextFromPage(pdfReader, pageNumber, texStratReturnAddress).Trim();

            pdfReader = null;
            texStratReturnAddress = null;

            return returnAddressCont;
        }

        //akció terület a fő cím nyelvhez
        public static void AddMainAddressControlSidesToConsignmentPage(ConsignmentPage page, Bitmap lowerSizePreview)
        {
            // Each control strip is a DiffMM-wide band just outside one side of the main address
            // box. The A4 height turns the PDF's bottom-up millimetres into top-down ones for an
            // A4-high preview. For example, with Ury = 250 the top edge sits 47 mm from the top
            // of the page.
            page.AddMainAddressControlSide("left", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Llx - ApplicationSettings.DiffMM_X,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Ury,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Lly, ControlsideType.Left));
            page.AddMainAddressControlSide("top", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Ury - ApplicationSettings.DiffMM_Y,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Ury, ControlsideType.Top));
            page.AddMainAddressControlSide("right", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Ury,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Urx + ApplicationSettings.DiffMM_X,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Lly, ControlsideType.Right));
            page.AddMainAddressControlSide("bottom", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Lly,
                                                                ApplicationSettings.PdfMainAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Lly + ApplicationSettings.DiffMM_Y, ControlsideType.Bottom));
        }

        //akció terület a visszacím nyelhez
        public static void AddReturnAddressControlSidesToConsignmentPage(ConsignmentPage page, Bitmap lowerSizePreview)
        {
            // These strips are built the same way as the main box strips, but around the return
            // address box.
            page.AddReturnAddressControlSide("left", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Llx - ApplicationSettings.DiffMM_X,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Ury,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Lly, ControlsideType.Left));
            page.AddReturnAddressControlSide("top", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Ury - ApplicationSettings.DiffMM_Y,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Ury, ControlsideType.Top));
            page.AddReturnAddressControlSide("right", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Ury,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Urx + ApplicationSettings.DiffMM_X,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Lly, ControlsideType.Right));
            page.AddReturnAddressControlSide("bottom", new ControlRange(lowerSizePreview,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Llx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Lly,
                                                                ApplicationSettings.PdfReturnAddressBoxMM_Urx,
                                                                Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Lly + ApplicationSettings.DiffMM_Y, ControlsideType.Bottom));
        }

        /// <summary>
        /// The input is copied before resizing, so ReSize never works on the caller's bitmap. The
        /// result has the fixed picture size from Constants.
        /// </summary>
        public static Bitmap GetLowerSizePreview(Bitmap fullSizePreview)
        {
            return BitmapManager.ReSize(new Bitmap(fullSizePreview), Constants.PICTURE_WIDTH, Constants.PICTURE_HEIGHT);
        }

        /// <summary>
        /// One reader and one small preview serve the text extraction of both boxes and all eight
        /// control strips of the page.
        /// </summary>
        private static ConsignmentPage GetDefinedDocumentPageOfPdf(PdfFile pdf, PdfReader pdfReader, int pageNumber, Bitmap lowerSizePreview)
        {

            ConsignmentPage documentPage = new ConsignmentPage()
            {
                PageNumber = pageNumber,
                MainAddressBox = new AddressBox(AddressBoxType.Main,
                                                                GetMainAddressBoxContentOfConsignmentPage(pdf, pdfReader, pageNumber),
                                                                lowerSizePreview),
                ReturnAddressBox = new AddressBox(AddressBoxType.Return,
                                                                    GetReturnAddressBoxContentOfConsignmentPage(pdf, pdfReader, pageNumber),
                                                                    lowerSizePreview)
            };

            AddMainAddressControlSidesToConsignmentPage(documentPage, lowerSizePreview);
            AddReturnAddressControlSidesToConsignmentPage(documentPage, lowerSizePreview);
            return documentPage;
        }

        /// <summary>
        /// A single reader is opened for the whole document and closed after the last page. The
        /// page count comes from that reader.
        /// </summary>
        public static List<ConsignmentPage> GetPagesOfPdf(PdfFile pdf, System.Windows.Forms.Label label_process, System.Windows.Forms.ProgressBar progressBar)
        {
            InformNewProgressAction(ProgressAction.GeatherPagesInfo);

            List<ConsignmentPage> pages = new List<ConsignmentPage>();
            PdfReader pdfReader = GetReaderByPdfFile(pdf);


            int pageCount = pdfReader.NumberOfPages;
            for (int pageNumber = 1; pageNumber <= pageCount; ++pageNumber)
            {
                // The preview list is indexed from 0 while pages start at 1, so page 1 uses
                // Previews[0]. The list must hold at least as many previews as the PDF has pages.
                pages.Add(GetDefinedDocumentPageOfPdf(pdf, pdfReader, pageNumber, CyvaNia.CommonObjects.Previews[pageNumber - 1]));
                InformNewPageProcessed();
            }

            pdfReader.Close();
            return pages;

        }

        /// <summary>
        /// This overload runs the same extraction without UI controls. Progress still reaches
        /// ProgressInformer when one is set.
        /// </summary>
        public static List<ConsignmentPage> GetPagesOfPdf(PdfFile pdf)
        {
            return GetPagesOfPdf(pdf, null, null);
        }


        /// <summary>
        /// Every page of the chosen PDF is rendered to a PNG in the temp previews directory. The %d
        /// pattern names the files by page number from 1, as in 1.png and 2.png.
        /// </summary>
        public static void MakePreviews(PdfFile pdf)
        {
            InformNewProgressAction(ProgressAction.MakePreviews);
            LocalStructure.CreateTempPreviewsDirectory();

            ghostScriptProcess = new Utils.GhostScriptProcessCreatePreviews();
            ghostScriptProcess.PageProcessed += new GhostScriptPageProcessedEventHandler(ghostScriptProcess_PageProcessed);

            Utils.GhostScriptArguments gsArgs = new Utils.GhostScriptArguments(GetPathToPdfFile(pdf),
                                                                                System.IO.Path.Combine(LocalStructure.GetPathToCurrent_TempPreviewsDirectory(), @"%d.png"));

            // png16m writes 24-bit colour at ImageResolution. The alpha-bits switches set the
            // level of antialiasing for graphics and text.
            gsArgs.AddArgumentSwitch(new String[]{
                    "-sDEVICE=png16m",
                    "-sDEVICE=png16m",
                    "-dBATCH",
                    "-dNOPAUSE",
                    "-r" + ApplicationSettings.ImageResolution,
                    "-dGraphicsAlphaBits=1",
                    "-dTextAlphaBits=2"});

            ghostScriptProcess.StartInfo = new ProcessStartInfo(GhostScriptExecutable, gsArgs.JointArguments);
            ghostScriptProcess.StartInfo.UseShellExecute = false;
            ghostScriptProcess.StartInfo.CreateNoWindow = true;
            ghostScriptProcess.Start();

            ghostScriptProcess.WaitForExit();
            ghostScriptProcess.Close();

            // Only the first page's file is checked. Any run that produced page 1 counts as a
            // success.
            if (!File.Exists(LocalStructure.GetPathToCurrent_TempPreviewsDirectory() + @"\1.png"))
            {
                throw new System.IO.FileNotFoundException("Previews didn't created.");
            }

            // The handler is detached after the run so a later process cannot report into the same
            // handler through this instance.
            ghostScriptProcess.PageProcessed -= new GhostScriptPageProcessedEventHandler(ghostScriptProcess_PageProcessed);
        }


        private static void ghostScriptProcess_PageProcessed(object sender, GhostScriptPageProcessedEventArgs e)
        {
            InformNewPageProcessed();
        }

        /// <summary>
        /// This is shared by Ghostscript's page events and the managed loops, so each finished page
        /// gives one progress tick.
        /// </summary>
        private static void InformNewPageProcessed()
        {
            if (ProgressInformer != null)
           {
               ProgressInformer.NewPageProcessed();
           }
        }

        /// <summary>
        /// The number is the 1-based page number used in the PNG file names written by
        /// MakePreviews.
        /// </summary>
        public static Bitmap GetOriginalSizePreview(int number)
        {
            // The bitmap is copied before the using block disposes the original, which releases
            // the file lock on the PNG.
            // Read through File, which maps the path's backslashes where the image decoder would not.
            using(Bitmap origi =  new Bitmap(new MemoryStream(File.ReadAllBytes(LocalStructure.GetPathToCurrent_TempPreviewsDirectory() + @"\" + number + ".png"))))
            {
                return BitmapManager.CopyBitmap(origi);
            }

        }

        /// <summary>
        /// Each file is keyed by the integer before the first dot of its name, so ...\12.png gets
        /// key 12 and the list sorts numerically, with 2 before 10. A name that is not a number
        /// makes Convert.ToInt32 throw. Two names with the same number make Add throw.
        /// </summary>
        private static SortedList<int, string> GetSortedPreviewPaths()
        {
            String[] paths = Directory.GetFiles(LocalStructure.GetPathToCurrent_TempPreviewsDirectory());

            SortedList<int, string> sortedFilePathList = new SortedList<int,string>();
            foreach (String file in paths)
            {
                String[] fileParts = file.Split('\\', '/');
                fileParts = fileParts.Last().Split('.');
                sortedFilePathList.Add(Convert.ToInt32(fileParts[0]), file);
            }

            return sortedFilePathList;
        }

        /// <summary>
        /// Each preview is scaled to sizeOfSide on the given side while keeping its aspect ratio.
        /// The result is in page order, and an empty directory gives an empty list.
        /// </summary>
        public static List<Bitmap> GetPreviews(BitmapManager.Side side, int sizeOfSide)
        {
            InformNewProgressAction(ProgressAction.LoadPreviews);
            SortedList<int, string> sortedFilePathList = GetSortedPreviewPaths();

            List<Bitmap> previews = new List<Bitmap>();

            if (sortedFilePathList.Count > 0)
            {
                // The keys are looked up as 1 to Count, so the files must be numbered without
                // gaps. With files 1, 2 and 4, the lookup of key 3 throws.
                for (int i = 1; i < sortedFilePathList.Keys.Count + 1; ++i)
                {
                    // Bytes are read into memory first, so the PNG file is not kept locked. The
                    // source bitmap is disposed once its resized copy has been made.
                    using (Bitmap origi = new Bitmap(new MemoryStream(File.ReadAllBytes(sortedFilePathList[i]))))
                    {
                        previews.Add(BitmapManager.ReSizeWithStayScale(origi, side, sizeOfSide));
                    }
                    InformNewPageProcessed();
                }
            }
            return previews;
        }
        private static void InformNewProgressAction(ProgressAction progressAction)
        {
            if (ProgressInformer != null)
            {
                ProgressInformer.NewProgressAction(progressAction);
            }
        }

        //<<<<<<<<<<<<<<<<<< ADDRESS HANDLING >>>>>>>>>>>>>>>>>>>>>
        public static void OverLayMainBoxOnOutputPdf(int pageNumber)
        {
            // The fixed overlay area is converted into PDF units. A white rectangle is then drawn
            // over it on the output PDF, page by page.
            float ll_x = MeasureTransfer.MilimeterToPixel(overlayArea.LowerLeft.X, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
            float ll_y = MeasureTransfer.MilimeterToPixel(overlayArea.LowerLeft.Y, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
            float ur_x = MeasureTransfer.MilimeterToPixel(overlayArea.UpperRight.X, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont
            float ur_y = MeasureTransfer.MilimeterToPixel(overlayArea.UpperRight.Y, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont

            PdfManager.OverlayPdfRectangle(LocalStructure.PathToOutputPdf, LocalStructure.PathToOutputPdf, pageNumber, BaseColor.White, new iTextSharp.text.Rectangle(ll_x, ll_y, ur_x, ur_y));
        }

        //<<<<<<<<<<<<<<<<<< RETURN ADDRESS HANDLING >>>>>>>>>>>>>>>>>>>>>
        public static void OverLayReturnBoxOnOutputPdf(int pageNumber)
        {
            // The whited-out area is the return address box widened by 10 on every side before
            // conversion, so text close to the box edges is covered too.
            float ll_x = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Llx - 10f, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
            float ll_y = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Lly - 10f, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
            float ur_x = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Urx + 10f, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont
            float ur_y = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Ury + 10f, ApplicationSettings.PdfResolution);//Kordinátákban a jobb felső pont

            // The output PDF is read and written at the same path, so each call rewrites the file.
            PdfManager.OverlayPdfRectangle(LocalStructure.PathToOutputPdf, LocalStructure.PathToOutputPdf, pageNumber, BaseColor.White, new iTextSharp.text.Rectangle(ll_x, ll_y, ur_x, ur_y));

        }


        /// <summary>
        /// The first line starts 2 in from the box's lower-left corner. The loop writes the address
        /// from its last line upwards in size-8 text.
        /// </summary>
        public static void AddReturnAddress(String file, int pageNumber, List<string> addressLines)
        {
            float ll_x = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Llx + 2f, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont
            float ll_y = MeasureTransfer.MilimeterToPixel(ApplicationSettings.PdfReturnAddressBoxMM_Lly + 2f, ApplicationSettings.PdfResolution);//Kordinátákban a bal alsó pont

            for (int i = addressLines.Count - 1; i > -1; --i)
            {
                // Each line is a separate insert that reopens and rewrites the file.
                PdfManager.InsertTextToPdf(file, file, pageNumber, addressLines[i], ll_x, ll_y, 8);
                ll_y += ApplicationSettings.LineHeight_Return;
            }
        }

        /// <summary>
        /// This writes the same return address onto every listed page of consignment.pdf. Pages
        /// whose box is not blank are whited out first.
        /// </summary>
        public static void AddReturnAddressToAllAddressPages(PdfFile pdf, List<string> addressLines, List<ConsignmentPage> addressPages)
        {
            String sourcePdfPath = GetPathToPdfFile(pdf);
            String destPdfPath = LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\consignment.pdf";
            // The input is first copied over any existing consignment.pdf, so the edits never
            // touch base.pdf. For Output the source and destination paths are the same and the
            // edits happen in place.
            if (pdf == PdfFile.Input)
            {
                File.Copy(sourcePdfPath, destPdfPath, true);
            }


            // The joined text is stored on each page model. Aggregate throws on an empty list, so
            // at least one address line is needed.
            string concatenated = addressLines.Aggregate((a, b) => a + "\n" + b);
            foreach (ConsignmentPage page in addressPages)
            {
                // The box is whited out only when its preview area has a non-white pixel. A blank
                // box gets the new text without an overlay.
                if (page.ReturnAddressBox.ContainsNonWhitePixel)
                {
                    OverLayReturnBoxOnOutputPdf(page.PageNumber);
                }

                page.ReturnAddressBox.TopMostContent = concatenated;
                page.ReturnAddressBox.IsOverLayed = true;

                AddReturnAddress(destPdfPath, page.PageNumber, addressLines);
            }



        }
        /// <summary>
        /// Unlike the return address, the base corner here comes from settings already given in PDF
        /// units, and only the small 1 and 1.15 offsets are converted. Lines are written bottom-up
        /// in size-10 text, spaced by LineHeight_Main.
        /// </summary>
        public static void AddMainAddress(String file, int pageNumber, List<string> addressLines)
        {
            float ll_x = ApplicationSettings.PdfMainAddressBoxPX_LLx + MeasureTransfer.MilimeterToPixel(1, ApplicationSettings.PdfResolution);
            float ll_y = ApplicationSettings.PdfMainAddressBoxPX_Lly + MeasureTransfer.MilimeterToPixel(1.15f, ApplicationSettings.PdfResolution);

            for (int i = addressLines.Count - 1; i > -1; --i)
            {
                PdfManager.InsertTextToPdf(file, file, pageNumber, addressLines[i], ll_x, ll_y, 10);
                ll_y += ApplicationSettings.LineHeight_Main;
            }
        }

        /// <summary>
        /// A new empty PDF is created at addresspage.pdf in its own temp directory, and the main
        /// address is written onto its first page.
        /// </summary>
        public static void AddMainAddressToDifferentAddressPage(List<string> addressLines)
        {
            String destPdfPath = LocalStructure.GetPathToCurrent_TempDifferentAddresspageDirectory() + @"\addresspage.pdf";
            PdfManager.CreateEmptyPdf(destPdfPath);

            AddMainAddress(destPdfPath, 1, addressLines);
        }
    }
}
