using System;

using Renvirel.DirectoryStructure;
using Renvirel.Settings;
using Renvirel.Language;
using Renvirel.Utils;
using CyvaNia;

namespace Renvirel.Document
{
    /// <summary>
    /// An attached PDF that points at CommonObjects.SourcePdfFiles by index, so the index must stay
    /// valid while that list changes.
    /// </summary>
    class AddedAttachment : IAttachable, ICloneable
    {
        #region Adatmezők

        int sourcePdfFileIndex;
        public int SourcePdfFileIndex
        {
            get { return sourcePdfFileIndex; }
            set { sourcePdfFileIndex = value; }
        }

        AttachmentState state;
        /// <summary> Három állapota lehet az attachmentnek az alkalmazásban: 
        /// hozzáadtuk, de még nem küldtük el - ezek a még folyamatban lévő hozzáadás attachmentek (Added);
        /// hozzáadtuk, és elküldtük - hozzáadott, elküldött attachmentek (itt a legtöbb állapot nem használatos, de kettő igen ilyen az Attached és a MarkedAttached);
        /// hozzáadtuk, de töröltük - (Deleted)
        /// </summary>
        public AttachmentState State
        {
            get { return state; }
            set { state = value; }
        }

        public string FileName
        {
            get { return SourceFile.FileName; }
        }

        public SourcePdfFile SourceFile
        {
            get
            {
                return CyvaNia.CommonObjects.SourcePdfFiles[sourcePdfFileIndex];
            }
        }

        int sequeltialNumber;
        public int SequentialNumber
        {
            get { return sequeltialNumber; }
            set { sequeltialNumber = value; }
        }

        public string FileNameWithSequentialNumber
        {
            get
            {
                // The number and its dot are padded to four characters so names line up: 3 gives
                // "3.  report.pdf", 12 gives "12. report.pdf".
                return String.Format("{0}{1}", String.Format("{0}.", sequeltialNumber).PadRight(4), FileName);
            }
        }

        #endregion

        #region Konstruktorok

        public AddedAttachment(int sourcePdfFileIndex, int sequeltialNumber)
        {
            this.sourcePdfFileIndex = sourcePdfFileIndex;
            this.state = AttachmentState.Added; //inicializálás utáni alapértéke a melléklet addnak
            this.sequeltialNumber = sequeltialNumber;
        }

        #endregion

        #region IClonable Members

        /// <summary>
        /// The clone starts again in the Added state; the current State is not copied.
        /// </summary>
        public object Clone()
        {
            return new AddedAttachment(sourcePdfFileIndex, sequeltialNumber);
        }

        #endregion
    }
}
