/*
 * Recognizes the main and return address boxes of one scanned page. Each AddressBox keeps
 * recognized text, four named control strips and an optional AddressData; RecognizeBox picks a
 * native or European zone from the last lines, and VerifyAddress marks it valid with a localized
 * description. ConsignmentPage owns one box of each kind, recognizes both or accepts overlaid and
 * forced boxes outright, and answers address-page and hard or soft validation checks. Boxes need
 * their left, top, right and bottom strips before recognition, validation or saving, because those
 * read the four keys directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using Renvirel.Language;
using Renvirel.Processing;
using Renvirel.Settings;
using Renvirel.DirectoryStructure;

namespace Renvirel.Document
{
    class AddressBox : ICloneable, IDisposable
    {

        #region Adatmezők

        #region Alap adatmezők

        /// <summary>
        /// Write-only raw recognized text; it is read back only through UntrimmedActualContent and
        /// GetAddressLines.
        /// </summary>
        public string Content
        {
            set { content = value; }
        }
        string content;

        public AddressData Data;

        /// <summary>
        /// Set by the three-argument constructor from ink inside the configured box area of the
        /// preview; box types other than Return and Main leave it false.
        /// </summary>
        public bool ContainsNonWhitePixel;

        public bool IsOverLayed;

        public bool IsForced;

        public bool IsIgnored;

        public AddressBoxType AddressBoxType;

        string topMostContent;
        public string TopMostContent
        {
            set { topMostContent = value; }
        }

        #endregion

        /// <summary>
        /// A non-empty topMostContent takes precedence over content; a null or empty one falls back
        /// to content.
        /// </summary>
        string UntrimmedActualContent
        {
            get
            {
                if (!String.IsNullOrEmpty(topMostContent))
                {
                    return topMostContent;
                }

                return content;
            }
        }

        public string TrimmedActualContent
        {
            get
            {
                // Joins the cleaned lines with single newlines, so lines "A" and "B" give "A\nB";
                // with no lines it returns an empty string, because Aggregate throws on an empty
                // list.
                if (GetAddressLines().Count > 0)
                {
                    return GetAddressLines().Aggregate((a, b) => a + "\n" + b);
                }

                else
                {
                    return "";
                }
            }           
        }

        #region Editor mező a ControlRange-ek számára
        //A ControlRange-ekre a ControlPage ellenőrzi, hogy milyen kép van a megadott területen
        public Dictionary<string, ControlRange> ControlSides = new Dictionary<string, ControlRange>();

        #endregion

        /// <summary>
        /// True as soon as any one of the four strips has ink, the opposite sense of
        /// IsMayAddressByControlsSidePixels, which needs all four to have ink before it answers
        /// false.
        /// </summary>
        public virtual bool IsOverflowed
        {
            get
            {
                return ControlSides["left"].ContentsNonWhitePixels()
                    || ControlSides["top"].ContentsNonWhitePixels()
                    || ControlSides["right"].ContentsNonWhitePixels()
                    || ControlSides["bottom"].ContentsNonWhitePixels();
            }
        }

        #endregion

        #region Kosnstruktorok

        public AddressBox()
        {
        }

        public AddressBox(AddressBoxType addressBoxType, string content, Bitmap preview)
        {
            this.AddressBoxType = addressBoxType;

            this.content = content;

            //az üres sorokat összevonjuk
            while(this.content.Contains("\n \n"))
            {
                // Repeats because one Replace pass can leave a new blank line behind: "a\n \n \nb"
                // becomes "a\n \nb" after the first pass and "a\nb" after the second. The content
                // must not be null, since Contains would throw.
                this.content = this.content.Replace("\n \n", "\n");
            }

            #region return addresss

            // Only the Return and Main types get an ink check; any other type leaves
            // ContainsNonWhitePixel false.
            if (addressBoxType == AddressBoxType.Return) 
            {
                float llx = ApplicationSettings.PdfReturnAddressBoxMM_Llx;
                // Settings give Y from the top of a 297 mm high (A4) page, so the A4 height minus
                // the value turns it into a bottom-based coordinate; for example 40 becomes 257.
                float lly = Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Lly;
                float urx = ApplicationSettings.PdfReturnAddressBoxMM_Urx;
                float ury = Constants.A4_HEIGHT - ApplicationSettings.PdfReturnAddressBoxMM_Ury;

                SimpleRange r = new SimpleRange(preview, llx, ury, urx, lly);
                
                this.ContainsNonWhitePixel = r.ContentsNonWhitePixels();
            }
            #endregion

            #region main addresss

            else if(addressBoxType == AddressBoxType.Main) 
            {
                float llx = ApplicationSettings.PdfMainAddressBoxMM_Llx;
                float lly = Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Lly;
                float urx = ApplicationSettings.PdfMainAddressBoxMM_Urx;
                float ury = Constants.A4_HEIGHT - ApplicationSettings.PdfMainAddressBoxMM_Ury;

                SimpleRange r = new SimpleRange(preview, llx, ury, urx, lly);

                this.ContainsNonWhitePixel = r.ContentsNonWhitePixels();

            }
            #endregion

        }

        /// <summary>
        /// Copy constructor used by Clone. It copies the content, the ink flag and the box type,
        /// clones each control range under the same key, and rebuilds Data field by field;
        /// topMostContent and the IsOverLayed, IsForced and IsIgnored flags start at their defaults
        /// in the copy.
        /// </summary>
        public AddressBox(AddressBox box)
        {
            content = box.content;

            foreach (string s in box.ControlSides.Keys)
            {
                AddControlSide(s, (ControlRange)box.ControlSides[s].Clone());
            }

            ContainsNonWhitePixel = box.ContainsNonWhitePixel;

            // A new AddressData is made only when the source has one, so a box without recognition
            // data copies as one without it.
            if (box.Data != null)
            {
                Data = new AddressData();
                Data.Description = box.Data.Description;
                Data.Zone = box.Data.Zone;
                Data.IsValidAddress = box.Data.IsValidAddress;
            }

            AddressBoxType = box.AddressBoxType;
        }
        #endregion

        public void AddControlSide(string name, ControlRange range)
        {
            // Dictionary.Add throws on a name that is already present, so each side can be added
            // once until ClearControlSides.
            ControlSides.Add(name, range);
        }

        public void ClearControlSides()
        {
            ControlSides.Clear();
        }

        /// <summary>
        /// Returns false only when all four strips have ink; one or more clean sides keeps the box
        /// a candidate for recognition.
        /// </summary>
        public bool IsMayAddressByControlsSidePixels()
        {
            if (ControlSides["left"].ContentsNonWhitePixels()
                && ControlSides["top"].ContentsNonWhitePixels()
                && ControlSides["right"].ContentsNonWhitePixels()
                && ControlSides["bottom"].ContentsNonWhitePixels())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits the actual content on newlines, trims each line and drops empty ones, so " Name
        /// ", a blank line and " 1234" give the two lines "Name" and "1234".
        /// </summary>
        public virtual List<string> GetAddressLines()
        {
            List<string> addressLines = new List<string>();
            foreach (string line in UntrimmedActualContent.Split('\n'))
            {
                string trimmedLine = line.Trim();
                if (trimmedLine != "\n" && trimmedLine != "")
                {
                    addressLines.Add(trimmedLine);
                }
            }
            return addressLines;
        }


        /// <summary>
        /// An address is present once recognition or forcing has set Data, unless the box is
        /// ignored; the ConsignmentPage.IsIgnored setter pushes that flag here.
        /// </summary>
        public virtual bool ContainsAddress()
        {
            if (Data == null || IsIgnored)
            {
                return false;
            }

            return true;
        }

        #region VÉGSŐ EREDMÉNY: VERIFIKÁLÁSA A CÍMNEK

        /// <summary>
        /// Confirms the zone chosen by RecognizeBox by reading lines from the end. A match sets
        /// IsValidAddress and a localized description and returns; no match leaves Data as it was,
        /// so a new AddressData stays invalid.
        /// </summary>
        void VerifyAddress()
        {
            List<string> lines = GetAddressLines();

            if (Data.Zone == DirectedZone.Native)
            {
                if (NativeAddressRegex.IsPostCode(lines[lines.Count - 1]))
                {
                    // With four lines (name, city, street, post code), index 1 is checked for the
                    // city and index 2 for a public place, which gives geographical_address; a
                    // post box on index 2 gives postbox_address instead.
                    if (NativeAddressRegex.IsCityOrTerritoryOfCity(lines[lines.Count - 3]))
                    {
                        //Common Address
                        if (NativeAddressRegex.ContainsPublicPlace(lines[lines.Count - 2]))
                        {
                            Data.IsValidAddress = true;
                            Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("geographical_address");
                            return;
                        }

                        //Postbox Address
                        if (NativeAddressRegex.IsPostBox(lines[lines.Count - 2]))
                        {
                            Data.IsValidAddress = true;
                            Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("postbox_address");
                            return;
                        }
                    }
                    else if (NativeAddressRegex.IsCityOrTerritoryOfCity(lines[lines.Count - 2]))
                    {
                        // Reached when the line three from the end is not a city: a city directly
                        // above the post code is accepted with the accentuated_postcode
                        // description.
                        Data.IsValidAddress = true;
                        Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("accentuated_postcode");
                        return;
                    }
                }
            }

            if (Data.Zone == DirectedZone.Europe)
            {
                if (ForeignAddressRegex.IsState(lines[lines.Count - 1])
                    && ForeignAddressRegex.IsPostCodeAndCity(lines[lines.Count - 2]))
                {
                    // A European address is valid when the last line is a state and the one above
                    // it holds the post code and city.
                    Data.IsValidAddress = true;
                    Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("europe_address");
                }

            }

        }

        #endregion

        /// <summary>
        /// Runs only while not every control strip has ink, and assigns Data only for three or more
        /// lines, so a box of two lines or fewer gets no Data here and ContainsAddress stays false
        /// unless Data was set earlier.
        /// </summary>
        public void RecognizeBox()
        {
            if (IsMayAddressByControlsSidePixels())
            {
                List<string> lines = GetAddressLines();

                if (lines.Count > 2)
                {
                    //1
                    if (lines.Count == 3)
                    {
                        //Csak Bpest konkrét címe IRSZ nélkül

                        if (NativeAddressRegex.IsCityOrTerritoryOfCity(lines[lines.Count - 2])
                            && NativeAddressRegex.IsMayPostBox(lines[lines.Count - 1]))
                        {
                            // Three-line match: the middle line passes IsCityOrTerritoryOfCity and
                            // the last passes IsMayPostBox. The zone is Native with
                            // accentuated_postcode preset, and validity is left to VerifyAddress.
                            Data = new AddressData(DirectedZone.Native, LanguageSettings.GetSimpleTextValueOfGenerallyForm("accentuated_postcode"));
                        }

                    }

                    //2
                    else //>=4
                    {
                        #region Native

                        // Four or more lines: the native test needs the last line to pass
                        // IsMayPostBox and the one above it to be a public place, a post box or a
                        // possible city.
                        if (NativeAddressRegex.IsMayPostBox(lines[lines.Count - 1])
                            && (NativeAddressRegex.ContainsPublicPlace(lines[lines.Count - 2])
                                || NativeAddressRegex.IsPostBox(lines[lines.Count - 2])
                                || NativeAddressRegex.IsMayCityOrTerritoryOfCity(lines[lines.Count - 2])
                                )
                
                            )
                        {
                            Data = new AddressData(DirectedZone.Native);
                        }

                        #endregion

                        #region Foreign

                        // This test runs even after a native match, and when it also passes it
                        // replaces Data with a Europe zone; it additionally needs the third line
                        // from the end to be a public place.
                        if (ForeignAddressRegex.IsState(lines[lines.Count - 1])
                            && ForeignAddressRegex.IsMayPostCodeAndCity(lines[lines.Count - 2])
                            && ForeignAddressRegex.IsPublicPlace(lines[lines.Count - 3])
                            )
                        {
                            Data = new AddressData(DirectedZone.Europe);
                        }

                        #endregion 
                    }
                }

                if (ContainsAddress())
                {
                    VerifyAddress();

                    // Each strip with ink adds a fixed side name, always in the order left, top,
                    // right, bottom.
                    List<string> overflowedSides = new List<string>();
                    if (ControlSides["left"].ContentsNonWhitePixels())
                    {
                        overflowedSides.Add("bal");
                    }

                    if (ControlSides["top"].ContentsNonWhitePixels())
                    {
                        overflowedSides.Add("felső");
                    }

                    if (ControlSides["right"].ContentsNonWhitePixels())
                    {
                        overflowedSides.Add("jobb");
                    }

                    if (ControlSides["bottom"].ContentsNonWhitePixels())
                    {
                        overflowedSides.Add("alsó");
                    }

                    // A box that was recognized but not verified gets the wrong_address text
                    // before any overflow note is appended to it.
                    if (String.IsNullOrEmpty(Data.Description))
                    {
                        Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("wrong_address");
                    }

                    if (overflowedSides.Count > 0)
                    {
                        // Ink in any strip makes the box invalid even after a successful
                        // verification. The side names are joined with "-, " and passed to
                        // String.Format as its one argument, so left and top give "bal-, felső".
                        Data.IsValidAddress = false;

                        string sideText = LanguageSettings.GetSimpleTextValueOfGenerallyForm("overflowed_side_content");

                        sideText = String.Format(sideText,
                            overflowedSides.Aggregate((a, b) => a + "-, " + b));

                        Data.Description += sideText;
                    }

                    if(!Data.IsValidAddress && String.IsNullOrEmpty(Data.Description))
                    {
                        Data.Description = LanguageSettings.GetSimpleTextValueOfGenerallyForm("wrong_address");
                    }

                }
            }

        }



        #region ICloneable Members

        public object Clone()
        {
            return new AddressBox(this);
        }

        #endregion

        
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }

    #region Cím mező
    /// <summary>
    /// Result of recognition: the target zone, a localized description and whether the address
    /// passed verification; IsValidAddress is false unless the four-argument constructor sets it.
    /// </summary>
    class AddressData
    {
        public DirectedZone Zone;
        public string Description;
        public bool IsValidAddress;

        public AddressData()
        {
        }

        public AddressData(DirectedZone zone)
        {
            Zone = zone;
        }

        public AddressData(DirectedZone zone, string description)
        {
            Zone = zone;
            Description = description;
        }

        public AddressData(DirectedZone zone, string description, bool isValidAddress)
        {
            Zone = zone;
            Description = description;
            IsValidAddress = isValidAddress;
        }
    }
    #endregion

	/// <summary>
	/// One page's pair of address boxes plus its page number, which also names the per-page folder
	/// that SaveRanges writes to.
	/// </summary>
	class ConsignmentPage
	{
		public int PageNumber;

		protected AddressBox mainAddressBox;
		public AddressBox MainAddressBox
		{
			get { return mainAddressBox; }
			set { mainAddressBox = value; }
		}

		protected AddressBox returnAddressBox;
		public AddressBox ReturnAddressBox
		{
			get { return returnAddressBox; }
			set { returnAddressBox = value; }
		}

		private bool isIgnored;
		/// <summary>
		/// Setting it also flags both boxes, so both must be assigned first; ignored boxes then
		/// report no address.
		/// </summary>
		public bool IsIgnored
		{
			get
			{
				return isIgnored;
			}
			set
			{
				isIgnored = value;
				mainAddressBox.IsIgnored = value;
				returnAddressBox.IsIgnored = value;
			}
		}

		public bool IsForcedAddressPage { get; set; }

		public void AddMainAddressControlSide(string name, ControlRange range)
		{
			mainAddressBox.ControlSides.Add(name, range);
		}

		public void AddReturnAddressControlSide(string name, ControlRange range)
		{
			returnAddressBox.ControlSides.Add(name, range);
		}

		/// <summary>
		/// A forced page counts as an address page whatever its boxes hold; otherwise only the main
		/// box and the page's ignore flag decide.
		/// </summary>
		public bool IsAddressPage()
		{
			return (mainAddressBox.ContainsAddress() && !IsIgnored) || IsForcedAddressPage;
		}

		/// <summary>
		/// Hard validation needs both boxes to hold data marked valid. ContainsAddress is checked
		/// first, so a box without Data gives false instead of a null dereference.
		/// </summary>
		public virtual bool IsValidAddressPageByHardValidation()
		{
			return IsAddressBoxPassesHardValidation(mainAddressBox) && IsAddressBoxPassesHardValidation(returnAddressBox);
		}

		private bool IsAddressBoxPassesHardValidation(AddressBox addressBox)
		{
			return (addressBox.ContainsAddress() && addressBox.Data.IsValidAddress);
		}

		/// <summary>
		/// Soft validation does not look at IsValidAddress: each box needs recognized data, clean
		/// control strips and a post code in the expected place.
		/// </summary>
		public bool IsValidAddressPageBySoftValidation()
		{
			return IsAddressBoxPassesSoftValidation(mainAddressBox) && IsAddressBoxPassesSoftValidation(returnAddressBox);
		}

		private bool IsAddressBoxPassesSoftValidation(AddressBox addressBox)
		{
			return addressBox.ContainsAddress() && !addressBox.IsOverflowed && IsPostCodeValid(addressBox);
		}

		/// <summary>
		/// Expects at least one address line, or two for Europe, since Last and the index throw on
		/// fewer; every zone other than Europe is checked with the native post code rule.
		/// </summary>
		private bool IsPostCodeValid(AddressBox addressBox)
		{
			List<string> addressLines = addressBox.GetAddressLines();
			if (addressBox.Data.Zone == DirectedZone.Europe)
			{
				return ForeignAddressRegex.IsState(addressLines.Last())
					&& ForeignAddressRegex.IsPostCodeAndCity(addressLines[addressLines.Count - 2]);
			}
			else
			{
				return NativeAddressRegex.IsPostCode(addressLines.Last());
			}
		}

		/// <summary>
		/// Overlay wins over forcing when both flags are set. Either way the box is marked as a
		/// valid native address with the matching description, and RecognizeBox is skipped for it.
		/// </summary>
		public void RecognizeDocumentPage()
		{
			string overlayedDescription = LanguageSettings.GetSimpleTextValueOfGenerallyForm("overlayed");
			string forcedDescription = LanguageSettings.GetSimpleTextValueOfGenerallyForm("forced");

			if (!mainAddressBox.IsOverLayed && !mainAddressBox.IsForced)
			{
				MainAddressBox.RecognizeBox();
			}
			else if (mainAddressBox.IsOverLayed)
			{
				mainAddressBox.Data = new AddressData(DirectedZone.Native, overlayedDescription, true);
			}
            else if (mainAddressBox.IsForced)
            {
                mainAddressBox.Data = new AddressData(DirectedZone.Native, forcedDescription, true);
            }

			if (!returnAddressBox.IsOverLayed && !returnAddressBox.IsForced)
			{
				ReturnAddressBox.RecognizeBox();
			}
			else if (returnAddressBox.IsOverLayed)
			{
				returnAddressBox.Data = new AddressData(DirectedZone.Native, overlayedDescription, true);
			}
            else if (returnAddressBox.IsForced)
            {
                returnAddressBox.Data = new AddressData(DirectedZone.Native, forcedDescription, true);
            }
		}

		/// <summary>
		/// Writes each box's four strips as PNG files to ranges/main_address/&lt;PageNumber&gt; and
		/// ranges/return_address/&lt;PageNumber&gt;, creating folders as needed; both boxes need
		/// all four side keys.
		/// </summary>
		public void SaveRanges()
		{
			if (!TestLocalStructure.ExistsRangesFolder())
			{
				TestLocalStructure.CreateRangesFolder();
			}

			string mainAdressPath = Path.Combine(TestLocalStructure.GetRangesFolder(), "main_address");
			CreateDirIFNotExist(mainAdressPath);
			SavaRangesOfAddressBox(mainAddressBox, mainAdressPath);

			string returnAddressPath = Path.Combine(TestLocalStructure.GetRangesFolder(), "return_address");
			CreateDirIFNotExist(returnAddressPath);
			SavaRangesOfAddressBox(returnAddressBox, returnAddressPath);
		}

		private void CreateDirIFNotExist(string dir)
		{
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
		}

		private void SavaRangesOfAddressBox(AddressBox box, string path)
		{
			path = Path.Combine(path, PageNumber.ToString());
			CreateDirIFNotExist(path);
			box.ControlSides["left"].Bmp.Save(Path.Combine(path, "left.png"), ImageFormat.Png);
			box.ControlSides["right"].Bmp.Save(Path.Combine(path, "right.png"), ImageFormat.Png);
			box.ControlSides["top"].Bmp.Save(Path.Combine(path, "top.png"), ImageFormat.Png);
			box.ControlSides["bottom"].Bmp.Save(Path.Combine(path, "bottom.png"), ImageFormat.Png);
		}
	}
}
