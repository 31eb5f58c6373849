/*
 * Holds the layout and text settings for the generated gallery pages and works out their paging.
 * Template path, fonts, CSS filter, link texts and colours are plain stored values. The thumbnail
 * count is set only through SetNumberOfThumbs, which derives the page count and the size of a
 * short last page from Columns and Rows. NumberThumbsPerPage reads those results, and
 * SetNumberOfThumbs has to be called again after Columns or Rows change, because their setters do
 * not update the paging. Clone copies every field, paging results included.
 */
using System;
using System.Drawing;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Settings for the generated HTML gallery pages.
	/// </summary>
	[Serializable, DoNotObfuscate]
	class HtmlInfo : ICloneable
	{
		// The following RULE should be followed at all times.
		// ie, HTML Template Tag = Value specified here

		// TemplateFile = the location of the html template file (incl the filename)
		// <TITLE> </TITLE> = PageTitle
		// CSS in the head of the file = for each property (with a proper name like FirstLink),
		//									see if the element exists. If it does, go into the value
		//									and extract the existance, update the value and put it back
		// {artist} = AltText
		// {title} = ThumbText
		// {folder) = current directory name
		// enlarge stuff = {bigpage} = BigPageText
		// nav first = {firstlink} = FirstLink
		// nav prev = {previouslink} = PreviousLink
		// {pagenumber} = page minus 1
		// {pagecount} = pagenumber
		// nav next = {nextlink} = NextLink
		// nav last = {lastlink} = LastLink
		// nav index = {indexlink} = IndexLink


		// Thumb Pages
		protected string _TemplateFile;	// file containing the layout structure for the html of the page

		/// <summary>
		/// FontInfo is a struct, so a font read through a property is a copy, and it must be
		/// assigned back for a change to stick; an unset font has a null Family.
		/// </summary>
		protected FontInfo _TitleFont;
		protected FontInfo _CellFont;
		protected FontInfo _BodyFont;
		protected FontInfo _LinkFont;

		protected CssFilterType _CssFilterType;

		// Fill
		protected string _PageTitle;
		protected string _AltText;
		protected string _ThumbText;
		protected string _BigPageText;

		protected string _FirstLink;
		protected string _PreviousLink;
		protected string _NextLink;
		protected string _LastLink;
		protected string _IndexLink;

		protected string _BackgroundImageFilename;

		protected System.Drawing.Color _BackgroundColour;
		
		/// <summary>
		/// Columns and Rows start at 1, so their product, the number of thumbnails per page, is not
		/// zero by default; SetNumberOfThumbs divides by that product.
		/// </summary>
		protected int _Columns = 1;         // target number of columns for thumbnail pages
		protected int _Rows = 1;            // target number of rows for thumbnail pages
		protected int _CellPadding = 0;     // target padding between cells
		protected int _CellSpacing = 0;     // target spacing between cells
		protected int _BatchNumberOfThumbs; // number of thumbs in batch
		
		// Use SetNumberOfThumbs(int numberOfThumbs) to
		// set the _BatchNumberOfThumbs and the
		// following two variables will be updated.

		protected int _NumberOfPages;           // calculated number of HTML pages for all thumbs
		/// <summary>
		/// A value of zero means the last page is full, or that there are no thumbnails at all.
		/// </summary>
		protected int _NumberOfThumbsForLastPage; // calculated number of thumbs for the last page

		/// <summary>
		/// Plain working defaults: the shipped template, readable fonts, the link texts, a title, no
		/// caption and a white page; Columns and Rows keep their initial values.
		/// </summary>
		public HtmlInfo()
		{
			_TemplateFile = "default.html";
			_TitleFont = new FontInfo("Arial", 14, true, false, false, Color.Black);
			_BodyFont = new FontInfo("Arial", 10, false, false, false, Color.Black);
			_CellFont = new FontInfo("Arial", 10, false, false, false, Color.Black);
			_LinkFont = new FontInfo("Arial", 10, false, false, false, Color.Black);
			_FirstLink = "First"; _PreviousLink = "Previous"; _NextLink = "Next"; _LastLink = "Last"; _IndexLink = "Index";
			_PageTitle = "Gallery";
			_ThumbText = string.Empty;
			_BackgroundColour = Color.White;
		}

		public string TemplateFile
		{
			get { return _TemplateFile; }
			set { _TemplateFile = value; }
		}

		public FontInfo TitleFont
		{
			get { return _TitleFont; }
			set { _TitleFont = value; }
		}

		public FontInfo BodyFont
		{
			get { return _BodyFont; }
			set { _BodyFont = value; }
		}

		public FontInfo CellFont
		{
			get { return _CellFont; }
			set { _CellFont = value; }
		}

		public FontInfo LinkFont
		{
			get { return _LinkFont; }
			set { _LinkFont = value; }
		}

		public CssFilterType CssFilterType
		{
			get { return _CssFilterType; }
			set { _CssFilterType = value; }
		}

		public string PageTitle
		{
			get { return _PageTitle; }
			set { _PageTitle = value; }
		}

		public string AltText
		{
			get { return _AltText; }
			set { _AltText = value; }
		}

		public string BigPageText
		{
			get { return _BigPageText; }
			set { _BigPageText = value; }
		}

		public string ThumbText
		{
			get { return _ThumbText; }
			set { _ThumbText = value; }
		}

		public int Columns
		{
			get { return _Columns; }
			set { _Columns = value;}
		}

		public int Rows
		{
			get { return _Rows; }
			set { _Rows = value; }
		}

		public int CellPadding
		{
			get { return _CellPadding; } 
			set { _CellPadding = value; }
		}

		public int CellSpacing
		{
			get { return _CellSpacing; }
			set { _CellSpacing = value; }
		}
		
		public string BackgroundImageFilename
		{
			get { return _BackgroundImageFilename; }
			set { _BackgroundImageFilename = value; }
		}

		public System.Drawing.Color BackgroundColour
		{
			get { return _BackgroundColour; }
			set { _BackgroundColour = value; }
		}

		/// <summary>
		/// Read-only here, so outside Clone only SetNumberOfThumbs changes it, which keeps the
		/// paging fields in step with the count.
		/// </summary>
		public int BatchNumberOfThumbs
		{
			get { return _BatchNumberOfThumbs; } // set this via SetNumberOfThumbs
		}

		public void SetNumberOfThumbs(int numberOfThumbs)
		{
			_BatchNumberOfThumbs = numberOfThumbs;
			long remainder = 0;

			// Pages are the thumbnail count divided by Columns * Rows, rounded up. For example, 23
			// thumbnails at 4 columns by 3 rows gives 1 with a remainder of 11, so there are 2
			// pages and 11 thumbnails on the last one. 24 thumbnails gives exactly 2 pages and a
			// last-page count of 0. If Columns * Rows is zero, Math.DivRem throws
			// DivideByZeroException.
			long resultPages = Math.DivRem((long)_BatchNumberOfThumbs, (long)(Columns * Rows), out remainder);
			_NumberOfPages = Convert.ToInt32(resultPages);

			if (remainder > 0)
			{
				++_NumberOfPages;
				_NumberOfThumbsForLastPage = Convert.ToInt32(remainder);
			}
			else
			{
				_NumberOfThumbsForLastPage = 0;
			}
		}

		public int NumberOfPages
		{
			get { return _NumberOfPages; }
		}

		/// <summary>
		/// Returns the number of Thumbnails that should be used on the chosen page
		/// Assists with returning a value for the last pageNumber if applicable
		/// </summary>
		/// <param name="pageNumber"></param>
		public int NumberThumbsPerPage(int pageNumber)
		{
			// A negative page number, or one at or past NumberOfPages, yields 0.
			if (pageNumber >= _NumberOfPages || pageNumber < 0)
			{
				return 0;
			}
			else
			{
				// With 23 thumbnails at 4 by 3, page 0 gets 12 thumbnails and page 1, the last
				// one, gets the remaining 11.
				if (_NumberOfThumbsForLastPage > 0)
				{	// a remainder means the last page holds fewer thumbnails than columns * rows
					if (pageNumber == _NumberOfPages - 1)
					{	// take note, zero based page numbers versus the array index position
						return _NumberOfThumbsForLastPage;
					}
					else
					{
						return (Columns * Rows);
					}
				}
				else
				{
					// With no remainder, every page in range gets the full Columns * Rows,
					// including the last one.
					return (Columns * Rows);
				}
			}
		}
			
		public string FirstLink
		{
			get { return _FirstLink; }
			set { _FirstLink = value; }
		}

		public string PreviousLink
		{
			get { return _PreviousLink; }
			set { _PreviousLink = value; }
		}

		public string NextLink
		{
			get { return _NextLink; }
			set { _NextLink = value; }
		}

		public string LastLink
		{
			get { return _LastLink; }
			set { _LastLink = value; }
		}

		public string IndexLink
		{
			get { return _IndexLink; }
			set { _IndexLink = value; }
		}
	
		public object Clone()
		{
			// Builds on a default instance and overwrites every field; strings are immutable, and
			// FontInfo and Color are structs, so nothing changeable stays shared with the
			// original.
			HtmlInfo info = new HtmlInfo();

			info._TemplateFile = _TemplateFile;
			info._TitleFont = _TitleFont;
			info._CellFont = _CellFont;
			info._BodyFont = _BodyFont;
			info._LinkFont = _LinkFont;
			info._PageTitle = _PageTitle;
			info._AltText = _AltText;
			info._ThumbText = _ThumbText;
			info._BigPageText = _BigPageText;
			info._BackgroundImageFilename = _BackgroundImageFilename;
			info._BackgroundColour = _BackgroundColour;

			info._Columns = _Columns;
			info._Rows = _Rows;
			info._CellPadding = _CellPadding;
			info._CellSpacing = _CellSpacing;
			info._BatchNumberOfThumbs = _BatchNumberOfThumbs;
			// The paging results are copied as they are rather than recomputed, so the clone
			// reports the same pages without calling SetNumberOfThumbs.
			info._NumberOfPages = _NumberOfPages;
			info._NumberOfThumbsForLastPage = _NumberOfThumbsForLastPage;

			info._FirstLink = _FirstLink;
			info._PreviousLink = _PreviousLink;
			info._NextLink = _NextLink;
			info._LastLink = _LastLink;
			info._IndexLink = _IndexLink;

			info._CssFilterType = _CssFilterType;

			return info;
		}

	}

	/// <summary>
	/// Hover effect of the gallery thumbnails; frmTemplate indexes its combo with the value
	/// </summary>
	internal enum CssFilterType {None,Blur,Opacity}
}
