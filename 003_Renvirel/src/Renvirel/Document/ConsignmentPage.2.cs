using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using Renvirel.Language;
using Renvirel.Processing;
using Renvirel.DirectoryStructure;

namespace Renvirel.Document
{
	/// <summary>
	/// One scanned page with its recipient and return address windows; both boxes must be set
	/// before IsIgnored is assigned or any check runs.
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
		public bool IsIgnored
		{
			get
			{
				return isIgnored;
			}
			// Ignoring a page also ignores both of its boxes, so they stay in step with the page
			// flag.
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

		public bool IsAddressPage()
		{
			// A forced address page counts even when ignored or when the main box holds no
			// address.
			return (mainAddressBox.ContainsAddress() && !IsIgnored) || IsForcedAddressPage;
		}

		public virtual bool IsValidAddressPageByHardValidation()
		{
			return IsAddressBoxPassesHardValidation(mainAddressBox) && IsAddressBoxPassesHardValidation(returnAddressBox);
		}

		private bool IsAddressBoxPassesHardValidation(AddressBox addressBox)
		{
			return (addressBox.ContainsAddress() && addressBox.Data.IsValidAddress);
		}

		public bool IsValidAddressPageBySoftValidation()
		{
			return IsAddressBoxPassesSoftValidation(mainAddressBox) && IsAddressBoxPassesSoftValidation(returnAddressBox);
		}

		private bool IsAddressBoxPassesSoftValidation(AddressBox addressBox)
		{
			return addressBox.ContainsAddress() && !addressBox.IsOverflowed && IsPostCodeValid(addressBox);
		}

		/// <summary>
		/// Needs at least one address line, and two for the Europe zone, since the last two lines
		/// are read.
		/// </summary>
		private bool IsPostCodeValid(AddressBox addressBox)
		{
			List<string> addressLines = addressBox.GetAddressLines();
			// Foreign addresses end with the state line preceded by the postal code and city;
			// native ones end with the postal code.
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
		/// Overlayed and forced boxes are not recognized; they get placeholder data in the native
		/// zone instead. If a box is both, the overlayed text wins.
		/// </summary>
		public void RecognizeDocumentPage()
		{
			string simpleText1 = LanguageSettings.GetSimpleTextValueOfGenerallyForm("overlayed");
			string simpleText2 = LanguageSettings.GetSimpleTextValueOfGenerallyForm("forced");

			if (!mainAddressBox.IsOverLayed && !mainAddressBox.IsForced)
			{
				MainAddressBox.RecognizeBox();
			}
			else if (mainAddressBox.IsOverLayed)
			{
				mainAddressBox.Data = new AddressData(DirectedZone.Native, simpleText1, true);
			}
            else if (mainAddressBox.IsForced)
            {
                mainAddressBox.Data = new AddressData(DirectedZone.Native, simpleText2, true);
            }

			if (!returnAddressBox.IsOverLayed && !returnAddressBox.IsForced)
			{
				ReturnAddressBox.RecognizeBox();
			}
			else if (returnAddressBox.IsOverLayed)
			{
				returnAddressBox.Data = new AddressData(DirectedZone.Native, simpleText1, true);
			}
            else if (returnAddressBox.IsForced)
            {
                returnAddressBox.Data = new AddressData(DirectedZone.Native, simpleText2, true);
            }
		}

		/// <summary>
		/// Writes each box's four edge images under the ranges folder as main_address or
		/// return_address, then the page number, then the side name.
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

		/// <summary>
		/// Expects control sides named left, right, top and bottom; a missing one throws
		/// KeyNotFoundException before the later images are saved.
		/// </summary>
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
