using System.Drawing;
using System.Windows.Forms;
using Renvirel.Document;
using Renvirel.DirectoryStructure;
using Renvirel.Language;
using Renvirel.Controls;
using CyvaNia.Forms;
using Renvirel.Processing;
using iTextSharp.text;
using Renvirel.Utils;

namespace CyvaNia
{
    // Információt szolgáltat a válaszcsomagról.
    public enum AuthenticationKind
    {
        /// <summary>
        /// Describes the authentication level carried by a response package.
        /// </summary>
        Authentication,
        PreAuthentication,
        FullAuthentication
    }

    // Boríték típusa.
    internal enum EnvelopType
    {
        /// <summary>
        /// Envelope sizes C5/6 and C4.
        /// </summary>
        C5_6, C_4
    }

    /// <summary>
    /// Bekérhető típusúak lehetnek a méretével rendelkezö formok számára.
    /// </summary>
    internal interface ISupportMilimeter 
    {
        /// <summary>
        /// Return back the location of current form.
        /// </summary>
        Point LocationInMiliMeter { get; set; }

        /// <summary>
        /// Return back the size of current form.
        /// </summary>
        Size SizeInMilimeter { get; set; }
    }
    
    /// <summary>
    /// Each method handles one command-line mode of the application, as given by its argument.
    /// </summary>
    internal interface ILaunchable
    {
        /// <summary>
        /// If putting argument '/update', updater program starts, then kill running update processes and start tmp cleaning.
        /// </summary>
        void StartUpdater();

        /// <summary>
        /// Starts GlobalExceptionHandling running.
        /// </summary>
        void StartExceptionHandling();

        /// <summary>
        /// Ha putting argument '/storePS %file%'.
        /// </summary>
        void StorePostScriptFromRedirectedInput();

        /// <summary>
        /// If putting argument '/convert'.
        /// </summary>
        void ConvertPostScriptToPdf();

        /// <summary>
        /// If putting argument '/modify'.
        /// </summary>
        void ApplyModifies();
        
        /// <summary>
        /// If putting argument '/consignments'
        /// </summary>
        void BuildConsignments();
        
        /// <summary>
        /// If putting argument '/recognize'.
        /// </summary>
        void RecognizeConsignments(); 
    }
}
