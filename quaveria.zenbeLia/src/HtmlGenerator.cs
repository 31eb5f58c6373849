/*
 * Builds a static HTML gallery from one template file. Render reads the template once, writes the
 * paged index pages (index.html, index1.html, ...) with thumbnail tables, then writes one page per
 * image named after its source file. Every page starts from the unchanged template. Its
 * background, styles, title, body and navigation tokens are replaced first, then the image count
 * and the per-image tokens. The current page number is shared state: Render's loop sets it, and
 * the index-page and navigation builders read it, so those builders must run only inside that
 * loop. Progress and the final outcome go out through the two events.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Drawing.Imaging;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Generates the HTML index and image pages of a gallery from a template.
	/// </summary>
	internal class HtmlGenerator
	{
		/// <summary>
		/// The location of HTML template files for the current distribution
		/// </summary>
		public static readonly string TEMPLATE_DIRECTORY = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Templates");

		#region Delegates

		/// <summary>
		/// Raised once at the end of Render. The number is the page index reached on failure, or
		/// the total page count on success.
		/// </summary>
		internal delegate void HtmlCompletedHandler(HtmlResult rendererResult, int number);
		internal event HtmlCompletedHandler RenderComplete;

		/// <summary>
		/// Raised before each index page and each image page. Between the two passes the total
		/// switches from the page count to the image count, so a listener sees progress start
		/// again.
		/// </summary>
		internal delegate void HtmlProgressHandler(int progress, int total);
		internal event HtmlProgressHandler ProgressChanged;

		#endregion

		#region Private methods

		/// <summary>
		/// Profile settings that every builder reads; set once by the constructor.
		/// </summary>
		protected HtmlInfo _HtmlInfo = null;
		/// <summary>
		/// Index of the index page being written. Render's loop sets it; GenerateIndexPage reads it
		/// for the file name and CreateCurrentIndexNavigation reads it for the links.
		/// </summary>
		protected int _CurrentPage = 0;
		/// <summary>
		/// Copied from NumberOfPages at the start of Render; the navigation bounds are checked
		/// against it.
		/// </summary>
		protected int _TotalNumberOfPages = 0;
		
		/// <summary>
		/// Every generated page and the copied background image go into this directory.
		/// </summary>
		protected DirectoryInfo _DestinationFolder = null;
		protected StringBuilder _Page = null;

		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="htmlInfo"></param>
		public HtmlGenerator(HtmlInfo htmlInfo)
		{
			this._HtmlInfo = htmlInfo;

			// The destination is read here, once, so the renderer must already know its directory
			// when the generator is created.
			this._DestinationFolder = Globals.Renderer.DestinationDirectory;

			try
			{
				//Copy background image to destination folder
				if((_HtmlInfo.BackgroundImageFilename != null) && (_HtmlInfo.BackgroundImageFilename.Trim() != string.Empty))
				{
					//Default to the path/filename specified in the profile
					FileInfo sourceBgImage = new FileInfo(_HtmlInfo.BackgroundImageFilename);

					//But look in the templates dir first
					DirectoryInfo dirInfo = new DirectoryInfo(TEMPLATE_DIRECTORY);
					// A file in the template directory whose name matches case-insensitively takes
					// the place of the profile path; with no match, the profile path is used as
					// given.
					foreach(FileInfo fi in dirInfo.GetFiles())
					{
						if(fi.Name.ToLower()==sourceBgImage.Name.ToLower())
						{
							sourceBgImage = fi;
							break;
						}
					}
									
					// Overwrites any earlier copy; a missing source throws and is wrapped below.
					sourceBgImage.CopyTo(this._DestinationFolder.FullName + "\\" + sourceBgImage.Name,true);
				}
			}
			catch(Exception ex)
			{
				// Only the inner failure's message is kept, added to a description of this step.
				throw new Exception("There was an error while trying to find and copy the gallery background image to the destination folder.\r\n\r\n" + ex.Message);
			}
		}

		public void Render()
		{
			try
			{
				//Construct a file handle for the template file specified
				string templateFile = TEMPLATE_DIRECTORY + @"\" + this._HtmlInfo.TemplateFile;

				//Throw an exception if the template file specified does not exist
				if(!File.Exists(templateFile))
					throw new Exception("The template HTML file specified in the current profile\r\n\t" + templateFile + "\r\n\tcan not be found on disk. HTML pages will not be generated.");

				//Read the HTML template file into the HTML to use as a template for index pages
				string templateHtml = null;
				// The second argument lets the reader detect the encoding from a byte order mark.
				using(StreamReader sr = new StreamReader(templateFile,true))
				{
					templateHtml = sr.ReadToEnd();
					sr.Close();
				}

				//Get the last render data
				ArrayList renderData = Globals.Renderer.LastRenderData;

				// These hold the thumb count of the current page and the position in renderData
				// where that page starts. The start advances by each page's count, so pages of 12,
				// 12 and 5 start at 0, 12 and 24.
				int totalThumbsInPage = 0;
				int currentThumbIndex = 0;

				//Determine the total number of index pages required
				//If the user wants to make use of the pagination function
				this._TotalNumberOfPages = _HtmlInfo.NumberOfPages;

				//Generate the index pages
				for(this._CurrentPage=0;this._CurrentPage<this._TotalNumberOfPages;this._CurrentPage++)
				{
					// Reports progress in pages before each index page is written.
					this.ProgressChanged(this._CurrentPage,this._TotalNumberOfPages);
					// NumberThumbsPerPage decides how many items each page takes.
					totalThumbsInPage = _HtmlInfo.NumberThumbsPerPage(this._CurrentPage);
					this.GenerateIndexPage(renderData,currentThumbIndex,totalThumbsInPage,templateHtml);
					
					//Increment the number fo thumbs rendered so far
					currentThumbIndex += totalThumbsInPage;
				}

				// Image pages are written after all index pages. i is passed on so each page can
				// link to its neighbours and substitute its 1-based number.
				int i = 0;
				foreach(RenderItemInfo item in renderData)
				{
					this.ProgressChanged(i,renderData.Count);
					this.GenerateImagePage(item,templateHtml,renderData,i);
					i++;
				}
			}
			catch(Exception ex)
			{
				// Logged as the renderer logs a file's error. With IgnoreErrors set, control falls
				// through to the success report, whose summary shows the log, and pages after the
				// failing one are not written.
				Globals.Renderer.AddGetError(ex.Message, true);
				if(!Globals.CurrentProfile.IgnoreErrors)
				{
					// Reports the page index reached; for a failure during the image-page pass
					// this equals the total page count.
					this.RenderComplete(new HtmlResult(HtmlResultCode.Exception,ex),this._CurrentPage);
					return;
				}
			}

			// Final progress is reported as pages complete, with the page count as the completion
			// number.
			this.ProgressChanged(this._TotalNumberOfPages,this._TotalNumberOfPages);
			this.RenderComplete(new HtmlResult(HtmlResultCode.Success),this._TotalNumberOfPages);
		}

		/// <summary>
		/// Tokens replaced in templates and captions. [Filename] cannot match inside [FilenameExt]
		/// because of its closing bracket, so the order in which these two are replaced does not
		/// matter.
		/// </summary>
		protected const string SUB_IMAGE_INDEX 		= "[ImageIndex]";
		protected const string SUB_IMAGE_COUNT 		= "[ImageCount]";
		protected const string SUB_IMAGE_FILESIZE 	= "[ImageFilesize]";
		protected const string SUB_IMAGE_DIMENSIONS = "[ImageDimensions]";
		protected const string SUB_THUMB_DIMENSIONS = "[ThumbDimensions]";
		protected const string SUB_IMAGE_FILENAME 	= "[Filename]";
		protected const string SUB_IMAGE_FILENAMEEXT = "[FilenameExt]";
		protected const string SUB_TITLE 			= "[Title]";
		protected const string SUB_NAVIGATION      	= "[Navigation]";
		/// <summary>
		/// [Thumbnails] receives the thumbnail table on index pages and the enlarged-image table on
		/// image pages.
		/// </summary>
		protected const string SUB_THUMBNAILS  		= "[Thumbnails]";
		protected const string SUB_BACKGROUND_PROPS = "[BackgroundProperties]";
		protected const string SUB_STYLES 			= "[Styles]";
		/// <summary>
		/// Class given to thumbnail links so the hover rule written into the styles can target
		/// them.
		/// </summary>
		protected const string CSS_THUMBNAIL_LINK 	= "thumbLink";
		protected const string IMAGE_ALT_TEXT 		= "Click to go back";
		/// <summary>
		/// The enlarged image links back through browser history rather than to a fixed index page.
		/// </summary>
		protected const string IMAGE_RETURN_HREF 	= "javascript:history.go(-1);";

		/// <summary>
		/// Creates an HTML page with a stiched table of thumbnails
		/// </summary>
		/// <param name="imageDataList"></param>
		/// <param name="startIndex"></param>
		/// <param name="count"></param>
		/// <param name="htmlTemplate"></param>
		private void GenerateIndexPage(ArrayList imageDataList,int startIndex,int count,string htmlTemplate)
		{
            // Builds the table for list items startIndex through startIndex+count-1.
            string innerTable = this.GenerateTable(imageDataList,startIndex,count);

			//Create background info
			StringBuilder bgProperties = new StringBuilder(string.Empty);
			// The colour attribute is always present.
			bgProperties.Append("bgcolor=\"");
			bgProperties.Append(HtmlGenerator.GetHtmlColourCode(this._HtmlInfo.BackgroundColour));
			bgProperties.Append("\"");

			// The background attribute is added only when a background image is set, and its value
			// is HTML-encoded.
			string backgroundImage = this._HtmlInfo.BackgroundImageFilename;
			if((backgroundImage!=null)&&(backgroundImage.Trim()!=string.Empty))
			{
				bgProperties.Append(" background=\"");
				bgProperties.Append(System.Web.HttpUtility.HtmlEncode(backgroundImage));
				bgProperties.Append("\" ");
			}

			//Create font styles
			StringBuilder fonts = new StringBuilder();
			// The tabs only line up the output; the rules use the selectors body, .title, td and
			// a.
			fonts.Append("\tbody ");
			fonts.Append(_HtmlInfo.BodyFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\t.title ");
			fonts.Append(_HtmlInfo.TitleFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\ttd ");
			fonts.Append(_HtmlInfo.CellFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\ta ");
			fonts.Append(_HtmlInfo.LinkFont.GetStyleString());
			fonts.Append("\r\n");

			//Opacity mode			
			if(imageDataList.Count>0)
			{
				// The hover rule takes its width and height from the first item's thumbnail, so
				// every thumbnail is given that size on hover; the count check above keeps the
				// empty list out of this.
				switch(_HtmlInfo.CssFilterType)
				{
					case CssFilterType.Blur:
						fonts.Append("\t\t\t\t.");
						fonts.Append(CSS_THUMBNAIL_LINK);
						fonts.Append(":hover { filter: blur(add=false, direction=135, strength=3); ");
						fonts.Append("width: ");
						fonts.Append(((RenderItemInfo)imageDataList[0]).ThumbSize.Width.ToString());
						fonts.Append("px; height: ");
						fonts.Append(((RenderItemInfo)imageDataList[0]).ThumbSize.Height.ToString());
						fonts.Append("; } \r\n");
						break;

					case CssFilterType.Opacity:
						fonts.Append("\t\t\t\t.");
						fonts.Append(CSS_THUMBNAIL_LINK);
						fonts.Append(":hover { filter: alpha(Opacity=80, FinishOpacity=70, Style=2); ");
						fonts.Append("width: ");
						fonts.Append(((RenderItemInfo)imageDataList[0]).ThumbSize.Width.ToString());
						fonts.Append("px; height: ");
						fonts.Append(((RenderItemInfo)imageDataList[0]).ThumbSize.Height.ToString());
						fonts.Append("; } \r\n");
						break;

					// Any other filter type adds no hover rule.
					default:
						break;
				}
			}

			// Built from _CurrentPage, so this must run while Render's loop holds the page being
			// written.
			string pageNav = this.CreateCurrentIndexNavigation();

			//Perform static subtitutions on the HTML template
			htmlTemplate = htmlTemplate.Replace(SUB_BACKGROUND_PROPS,bgProperties.ToString());
			// The title and the other text are inserted before DoDynamicSubstitutions runs, so a
			// PageTitle may itself contain [ImageCount].
			htmlTemplate = htmlTemplate.Replace(SUB_TITLE,this._HtmlInfo.PageTitle);
			htmlTemplate = htmlTemplate.Replace(SUB_THUMBNAILS,innerTable);
			htmlTemplate = htmlTemplate.Replace(SUB_STYLES,fonts.ToString());
			htmlTemplate = htmlTemplate.Replace(SUB_NAVIGATION,pageNav);
					
			//Perform dynamic substitutions on the HTML template
			htmlTemplate = this.DoDynamicSubstitutions(htmlTemplate);

			//Construct the output HTML filename
			StringBuilder fn = new StringBuilder();
			fn.Append(_DestinationFolder.FullName);
			fn.Append("\\");
			// Page 0 is index.html and page n is indexn.html; for example, page 3 writes
			// index3.html. The navigation links depend on this naming.
			if(_CurrentPage == 0)
				fn.Append("index.html");
			else
			{
				fn.Append("index");
				fn.Append(this._CurrentPage.ToString());
				fn.Append(".html");
			}

			try
			{
				//Write out the HTML template to disk
				using(StreamWriter sw = new StreamWriter(fn.ToString(),false))
				{
					sw.Write(htmlTemplate);
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				// Wraps the I/O failure so that Render reports it as a failed run.
				throw new Exception("Could not save a generated index page to disk ",ex);
			}
		}

		/// <summary>
		/// Creates HTML code for index page navigation (back,next...)
		/// </summary>
		private string CreateCurrentIndexNavigation()
		{
			StringBuilder navigation = new StringBuilder();

			// A single page gets no navigation, so [Navigation] is replaced by an empty string.
			if(this._TotalNumberOfPages>1)
			{
				navigation.Append("\t\t");
				// The First link is left out on page 0.
				if(this._CurrentPage!=0)
				{
					navigation.Append("<a href=\"");
					navigation.Append("index.html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.FirstLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}

				// Previous points to index{n-1}.html, except on page 1, where it points to
				// index.html because page 0 has no number; page 0 has no Previous link.
				if(this._CurrentPage>1)
				{
					navigation.Append("<a href=\"");
					navigation.Append("index");
					navigation.Append((this._CurrentPage-1));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.PreviousLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}
				else if(this._CurrentPage==1)
				{
					navigation.Append("<a href=\"");
					navigation.Append("index.html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.PreviousLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}

				// Next and Last appear on every page except the last one. With 4 pages, page 2
				// links both Next and Last to index3.html.
				if(this._CurrentPage<this._TotalNumberOfPages-1)
				{
					navigation.Append("<a href=\"");
					navigation.Append("index");
					navigation.Append((this._CurrentPage+1));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.NextLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}

				if(this._CurrentPage<this._TotalNumberOfPages-1)
				{
					navigation.Append("<a href=\"");
					navigation.Append("index");
					navigation.Append((this._TotalNumberOfPages-1));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.LastLink);
					navigation.Append("</a>");
				}
			}

			return navigation.ToString();
		}

		/// <summary>
		/// Image pages link to each other by the same dot-stripped file names that
		/// GenerateImagePage writes, so photo.jpg becomes photojpg.html; the two must stay in step.
		/// </summary>
		private string CreateImagePageNavigation(ArrayList renderData,int curindex)
		{
			StringBuilder navigation = new StringBuilder();

			// BatchNumberOfThumbs sets the bounds here; a batch of one image or fewer gets no
			// navigation.
			if(this._HtmlInfo.BatchNumberOfThumbs>1)
			{
				navigation.Append("\t\t");
				// First and Previous both appear on every image except the first; for a
				// non-negative index both conditions test the same thing.
				if(curindex != 0)
				{
					//first
					navigation.Append("<a href=\"");
					navigation.Append(System.Web.HttpUtility.HtmlEncode(((RenderItemInfo)renderData[0]).SourceFileInfo.Name.Replace(".",string.Empty)));
					navigation.Append(".html\">");
					navigation.Append(this._HtmlInfo.FirstLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}
				if(curindex > 0)
				{
					//prev
					navigation.Append("<a href=\"");
					navigation.Append(System.Web.HttpUtility.HtmlEncode(((RenderItemInfo)renderData[curindex-1]).SourceFileInfo.Name.Replace(".",string.Empty)));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.PreviousLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}
				
				//index
				navigation.Append("<a href=\"");
				navigation.Append("index.html");
				navigation.Append("\">");
				navigation.Append(this._HtmlInfo.IndexLink);
				navigation.Append("</a>");
				navigation.Append("&nbsp;");

				// Next and Last appear on every image except the last; Last uses item
				// BatchNumberOfThumbs-1.
				if(curindex < _HtmlInfo.BatchNumberOfThumbs-1)
				{
					//next
					navigation.Append("<a href=\"");
					navigation.Append(System.Web.HttpUtility.HtmlEncode(((RenderItemInfo)renderData[curindex+1]).SourceFileInfo.Name.Replace(".",string.Empty)));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.NextLink);
					navigation.Append("</a>");
					navigation.Append("&nbsp;");
				}
				if(curindex < _HtmlInfo.BatchNumberOfThumbs-1)
				{
					//last
					// - 1 because indexes are zero-based
					navigation.Append("<a href=\"");
					navigation.Append(System.Web.HttpUtility.HtmlEncode(((RenderItemInfo)renderData[_HtmlInfo.BatchNumberOfThumbs-1]).SourceFileInfo.Name.Replace(".",string.Empty)));
					navigation.Append(".html");
					navigation.Append("\">");
					navigation.Append(this._HtmlInfo.LastLink);
					navigation.Append("</a>");
				}
			}

			return navigation.ToString();
		}

		/// <summary>
		/// Creates an HTML page with an enlarged copy of the image file
		/// </summary>
		/// <param name="info"></param>
		/// <param name="htmlTemplate"></param>
		/// <param name="renderData"></param>
		/// <param name="index"></param>
		private void GenerateImagePage(RenderItemInfo info, string htmlTemplate, ArrayList renderData,int index)
		{
			// A one-cell table holds the gallery-size image at its stored dimensions, and the
			// image links back through history.
			StringBuilder innerContent = new StringBuilder();

			innerContent.Append(string.Format("<table border=\"0\" cellpadding=\"{0}\" cellspacing=\"{1}\">\r\n",this._HtmlInfo.CellPadding,this._HtmlInfo.CellSpacing));
			//------------
			innerContent.Append("\t<tr>\r\n");
			innerContent.Append("\t\t<td align=\"center\">");
			innerContent.Append("<a href=\"");
			innerContent.Append(IMAGE_RETURN_HREF);
			innerContent.Append("\">");
			innerContent.Append("<img src=\"");
			// Only the file name is used, so the image is expected to sit beside the page in the
			// destination directory.
			innerContent.Append(System.Web.HttpUtility.HtmlEncode(info.GalleryFileInfo.Name));
			innerContent.Append("\" alt=\"");
			innerContent.Append(IMAGE_ALT_TEXT);
			innerContent.Append("\" border=\"0\" width=\""); 
			innerContent.Append(info.GallerySize.Width);
			innerContent.Append("\" height=\""); 
			innerContent.Append(info.GallerySize.Height); 
			innerContent.Append("\"></a></td>\r\n");
			innerContent.Append("\t</tr>\r\n");

			innerContent.Append("</table>");

			//Create background info
			StringBuilder bgProperties = new StringBuilder(string.Empty);
			bgProperties.Append("bgcolor=\"");
			bgProperties.Append(HtmlGenerator.GetHtmlColourCode(this._HtmlInfo.BackgroundColour));
			bgProperties.Append("\"");

			string backgroundImage = this._HtmlInfo.BackgroundImageFilename;
			if((backgroundImage!=null)&&(backgroundImage.Trim()!=string.Empty))
			{
				bgProperties.Append(" background=\"");
				bgProperties.Append(System.Web.HttpUtility.HtmlEncode(backgroundImage));
				bgProperties.Append("\" ");
			}

			//Create font styles
			StringBuilder fonts = new StringBuilder();
			fonts.Append("\tbody ");
			fonts.Append(_HtmlInfo.BodyFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\t.title ");
			fonts.Append(_HtmlInfo.TitleFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\ttd ");
			fonts.Append(_HtmlInfo.CellFont.GetStyleString());
			fonts.Append("\r\n");
			//
			fonts.Append("\t\t\t\ta ");
			fonts.Append(_HtmlInfo.LinkFont.GetStyleString());
			fonts.Append("\r\n");

			string pageNav = this.CreateImagePageNavigation(renderData,index);

			//Perform static subtitutions on the HTML template
			htmlTemplate = htmlTemplate.Replace(SUB_BACKGROUND_PROPS,bgProperties.ToString());
			// Image pages use BigPageText as their title. It is inserted before the per-image
			// substitutions, so it may contain [Filename], [ImageIndex] and the other image
			// tokens.
			htmlTemplate = htmlTemplate.Replace(SUB_TITLE,this._HtmlInfo.BigPageText);
			htmlTemplate = htmlTemplate.Replace(SUB_THUMBNAILS,innerContent.ToString());
			htmlTemplate = htmlTemplate.Replace(SUB_STYLES,fonts.ToString());
			htmlTemplate = htmlTemplate.Replace(SUB_NAVIGATION,pageNav);

			//Perform dynamic subtitutions on the HTML template
			htmlTemplate = this.DoDynamicSubstitutions(htmlTemplate,info,index);
			
			//Construct the output HTML filename
			StringBuilder fn = new StringBuilder();
			fn.Append(_DestinationFolder.FullName);
			fn.Append("\\");
			// Every dot in the source name, extension included, is removed; photo.jpg is written
			// as photojpg.html.
			fn.Append(info.SourceFileInfo.Name.Replace(".",string.Empty));
			fn.Append(".html");

			try
			{
				//Write out the HTML template
				using(StreamWriter sw = new StreamWriter(fn.ToString(),false))
				{
					sw.Write(htmlTemplate);
					sw.Close();
				}
			}
			catch(Exception ex)
			{
				throw new Exception("Could not save a generated image page to disk ",ex);
			}
		}

		/// <summary>
		/// Writes red, green and blue as two uppercase hex digits each and ignores alpha; for
		/// example, R=255, G=128, B=0 gives #FF8000.
		/// </summary>
		internal static string GetHtmlColourCode(Color colour)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("#");
			sb.Append(colour.R.ToString("X2"));
			sb.Append(colour.G.ToString("X2"));
			sb.Append(colour.B.ToString("X2"));
			return sb.ToString();
		}

		/// <summary>
		/// Each pair of table rows is an image row followed by a caption row for the same items.
		/// feederIndex counts cells within the page, and an item's list position is startIndex +
		/// feederIndex.
		/// </summary>
		private string GenerateTable(ArrayList imageDataList, int startIndex,int count)
		{
			RenderItemInfo info = null;
		
			//Determine how many rows of two tr's hold the HTML image and caption on seperate lines
			int rows;
			//Determine how many columns, td's hold an image / caption in HTML
			int columns;

			//If the user wants 1 row top return then handle adjust the HTML accordingly
			if(count < _HtmlInfo.Columns)
			{
				// A page with fewer items than the column setting gets one row pair exactly count
				// cells wide; 2 items with 3 columns gives one pair of 2 cells, and 0 items gives
				// two empty rows.
				rows = 2;
				columns = count;
			}
			else
			{
				// Otherwise the configured grid is used. With Rows=2, Columns=3 and count=5 the
				// rows hold images 0-2, captions 0-2, images 3-4 plus a spacer, and captions 3-4
				// plus a spacer.
				rows = _HtmlInfo.Rows * 2;
				columns = _HtmlInfo.Columns;
			}

			//Keeps track of the cell in the output table that we are currently processing
			int feederIndex = 0;

			StringBuilder sb = new StringBuilder();

			sb.Append(string.Format("<table border=\"0\" cellpadding=\"{0}\" cellspacing=\"{1}\">\r\n",this._HtmlInfo.CellPadding,this._HtmlInfo.CellSpacing));
			//Loop thru each row in the output page
			for(int i=0;i<rows;i++)
			{
				// Even rows (0, 2, ...) hold images and odd rows hold captions. After an image
				// row, feederIndex is moved back by the column count so the caption row below
				// covers the same items.
				sb.Append("\t<tr>\r\n");
				//Put img tags in odd numbered rows
				if((i%2)==0)
				{
                    //Add <td> blocks for each column in the report 
                    for(int j=0;j<columns;j++)
					{
						//No more images left
						if(feederIndex>=count)
						{
							// Spacer cells pad the last row pair out to the full column count.
							sb.Append("\t\t<td align=\"center\"></td>\r\n");//spacer
						}
						else
						{
							info = (RenderItemInfo)imageDataList[startIndex + feederIndex];

							//If we got this far the output html file should be there
							sb.Append("\t\t<td align=\"center\">");
							sb.Append("<a class=\"");
							sb.Append(CSS_THUMBNAIL_LINK);
							sb.Append("\" href=\"");
							// The link target uses the same dot-stripped name that
							// GenerateImagePage writes.
							sb.Append(info.SourceFileInfo.Name.Replace(".",string.Empty));
							sb.Append(".html\">");
							sb.Append("<img src=\"");
                            sb.Append(System.Web.HttpUtility.HtmlEncode(info.ThumbFileInfo.Name));
							sb.Append("\" alt=\"");
                            sb.Append(this._HtmlInfo.AltText);
							sb.Append("\" border=\"0\" width=\""); 
							sb.Append(info.ThumbSize.Width); 
							sb.Append("\" height=\""); 
							sb.Append(info.ThumbSize.Height); 
							sb.Append("\"></a></td>\r\n");
						}

						//Move to the next source image index
						feederIndex++;
					}

					//Dec index because it's not really increment since this row
					//should have the same images as the one below it
					feederIndex -= columns;
				}
				else
				{
					//Row to put captions into

					//Create a <td> blocks for each column in the row 
					for(int j=0;j<columns;j++)
					{
                        // no more images left
						if(feederIndex>=count)
						{
							sb.Append("\t\t<td align=\"center\"></td>\r\n");//spacer
						}
                        // still have some images fill into cell
						else
						{
							info = (RenderItemInfo)imageDataList[startIndex + feederIndex];

							sb.Append("\t\t<td align=\"center\">");
                            // Captions pass ThumbText through the per-image substitutions with the
                            // item's list position, so [ImageIndex] keeps counting across pages;
                            // the first item on a page starting at 12 shows 13.
                            sb.Append(DoDynamicSubstitutions(this._HtmlInfo.ThumbText,info,startIndex + feederIndex));
							sb.Append("</td>\r\n");
						}
						
						//Move to the next image
						feederIndex++;
					}
				}
				
				sb.Append("\t</tr>\r\n");
			}

			//Close the table off
			sb.Append("</table>");

			// The returned markup replaces [Thumbnails] in the index page.
			return sb.ToString();
		}
		
		/// <summary>
		/// Perform general (not image file specific) dynamic substitutions in an HTML template.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private string DoDynamicSubstitutions(string text)
		{
            //Replaces substitutes in the text with actual values
		    return text.Replace(SUB_IMAGE_COUNT,this._HtmlInfo.BatchNumberOfThumbs.ToString());
		}

		/// <summary>
		/// Perform image file specific dynamic substitutions in an HTML template.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="curinfo"></param>
		/// <param name="currentThumbIndex"></param>
		/// <returns></returns>
		private string DoDynamicSubstitutions(string text, RenderItemInfo curinfo, int currentThumbIndex)
		{
			//Replaces substitutes in the text with actual values
			text = text.Replace(SUB_IMAGE_INDEX,(currentThumbIndex+1).ToString());
			// [Filename] is the source name without its extension and [FilenameExt] is the full
			// name, so photo.jpg gives photo and photo.jpg.
			text = text.Replace(SUB_IMAGE_FILENAME,Path.GetFileNameWithoutExtension(curinfo.SourceFileInfo.FullName));
			text = text.Replace(SUB_IMAGE_FILENAMEEXT,curinfo.SourceFileInfo.Name);
			// [ImageDimensions] uses the gallery size and [ThumbDimensions] the thumbnail size,
			// both written as WIDTHxHEIGHT, for example 800x600.
			text = text.Replace(SUB_IMAGE_DIMENSIONS,curinfo.GallerySize.Width.ToString() + "x" + curinfo.GallerySize.Height.ToString());
			text = text.Replace(SUB_THUMB_DIMENSIONS,curinfo.ThumbSize.Width.ToString() + "x" + curinfo.ThumbSize.Height.ToString());
			// The size is the gallery file's length in units of 1024 bytes with two decimals,
			// using the current culture's decimal separator; 153600 bytes gives 150.00 KB and 512
			// bytes gives 0.50 KB.
			text = text.Replace(SUB_IMAGE_FILESIZE,string.Format("{0:#0.00} KB",curinfo.GalleryFileInfo.Length/1024.0));
			// Replaced here as well, because captions and image pages do not go through the
			// general overload.
			text = text.Replace(SUB_IMAGE_COUNT,this._HtmlInfo.BatchNumberOfThumbs.ToString());

			//Return the final HTML
			return text;
		}
		#endregion

	}
}
