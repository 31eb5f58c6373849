using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using md2Plugin_Interface;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// The Renderer is responsible for processing a folder
	/// </summary>
	public class Renderer
	{
		#region public members
		/// <summary>
		/// Raised once per Render call with the outcome and how many files were written; the number
		/// is 0 when the outer catch fires.
		/// </summary>
		internal delegate void RenderCompletedHandler(RendererResult rendererResult, int renderedCount);
		internal event RenderCompletedHandler RenderComplete;

		/// <summary>
		/// Raised before each file with the count finished so far, and once more with progress
		/// equal to total on normal completion.
		/// </summary>
		internal delegate void RenderProgressHandler(int progress, int total);
		internal event RenderProgressHandler ProgressChanged;

		public ArrayList LastRenderData
		{
			get
			{
				return _LastRenderData;
			}
		}

		public DirectoryInfo DestinationDirectory
		{
			get
			{
				return _DestinationDirectory;
			}
		}

		/// <summary>
		/// Set/get preview mode, useful for rendering a sample of thumbnails for the currently selected settings
		/// </summary>
		public bool Preview
		{
			get
			{
				return _Preview;
			}
			set
			{
				_Preview=value;
			}
		}

		internal bool IsCancelled
		{
			get
			{
				return _Cancel;
			}
		}
		#endregion

		#region Protected members
		/// <summary>
		/// Static, so every Renderer shares one list and constructing or rendering with any
		/// instance clears the results of the others.
		/// </summary>
		protected static ArrayList _LastRenderData = null;
		
		protected DirectoryInfo _SourceDirectory = null;
		protected DirectoryInfo _DestinationDirectory = null;

		protected bool _UseEmbeddedColourManagement = false;
		
		protected System.Drawing.Imaging.ImageFormat _CurrentSaveFormat = null;

		protected ArrayList _ErrorLog = null;

		protected Bitmap _Unlicensed = null;

		protected bool _Preview = false;
		#endregion

		#region Private members
		private bool _Cancel = false;
		#endregion

		#region Constructors and initialisation

		/// <summary>
		/// Constructor requiring a destination
		/// </summary>
		internal Renderer(string destinationDirectory, bool create, Bitmap unlicensedBitmap)
		{
			// set up destination folder and logs
			try
			{
				// Any failure here, including a bad path, is rethrown wrapped as a folder-creation
				// error, so the inner exception holds the real cause.
				this._DestinationDirectory=new DirectoryInfo(destinationDirectory);
				this._ErrorLog=new ArrayList();
				_LastRenderData=new ArrayList();

                if (unlicensedBitmap != null)
                {
                    this._Unlicensed = unlicensedBitmap;
                }

                // create destination folder if necessary
                if (!this._DestinationDirectory.Exists)
                {
                    // When create is false a missing folder is left missing and the constructor
                    // still succeeds; writes fail later, per file.
                    if (create)
                    {
                        System.IO.Directory.CreateDirectory(this._DestinationDirectory.FullName);
                    }
                }
			}
			catch (System.Exception ex)
			{
				// to catch errors related to permissions and the specified folder being invalid
				throw new System.Exception("Could not create destination folder",ex);
			}
		}
		#endregion

		/// <summary>
		/// Adds or gets log errors which were generated while processing
		/// </summary>
		/// <param name="error">error log to add</param>
		/// <param name="add">add error string if true</param>
		/// <returns>collection of string messages</returns>
		internal ArrayList AddGetError(string error, bool add)
		{
			if(add)
			{
				_ErrorLog.Add(error);
			}
			
			return _ErrorLog;
		}
		
		/// <summary>
		/// Load a directory prior to rendering
		/// </summary>
		/// <param name="sourceDirectory">path to load</param>
		/// <returns>true if loaded</returns>
		internal bool LoadDirectory(string sourceDirectory)
		{
			this._SourceDirectory=new DirectoryInfo(sourceDirectory);
											
			return this._SourceDirectory.Exists;
		}
		
		/// <summary>
		/// Cancels the current render operation at the next convenient opportunity
		/// </summary>
		internal void Cancel()
		{
			this._Cancel=true;
		}
		
		/// <summary>
		/// Called during the resizing operations
		/// </summary>
		/// <param name="callbackdata"></param>
		/// <returns>true to abort the draw operation</returns>
		private bool DrawImageCallback(IntPtr callbackdata)
		{
			if(this._Cancel)  // have we been cancelled ?
			{
				// abort the draw operation
				return true;
			}
			
			// continue 
			return false;
		}
		
		
		/// <summary>
		/// Renders a directory, performs the resize, rotate, colour stuff
		/// </summary>
		internal void Render()
		{
			try
			{
				// Reset first so a Cancel from an earlier run does not stop this one at once.
				_Cancel=false;
				_ErrorLog.Clear();
				_LastRenderData.Clear();

				bool isLicensed = Globals.Licenced;

                bool exifAutoRotate = Globals.CurrentProfile.ExifInfo.AutoRotate;

                bool gallery = (Globals.CurrentProcessType == Globals.ProcessType.WebGallery);

                // Checked before any work so a Render without LoadDirectory reports an Exception result
                // through the outer catch.
                if (this._SourceDirectory == null || this._DestinationDirectory == null)
                {
                    throw new Exception("Can not render without setting source and destination attributes");
                }

                ArrayList filesToProcess = new ArrayList();

                // get the rotation file from the source folder
                HybridDictionary dictRotationInfo = Functions.ReadRotationFile(this._SourceDirectory);
                object curExifOrientation = null;

                // A file matching more than one wildcard is added once per match and so processed
                // more than once.
                foreach (string filter in Globals.ImgWildcards)
                {
                    foreach (System.IO.FileInfo file in this._SourceDirectory.GetFiles(filter))
                    {
                        // does the rotation data contain a value for this file ?
                        if ((curExifOrientation = dictRotationInfo[file.Name.ToLower()]) != null)
                        {
                            filesToProcess.Add(new FileProcessInfo(file, (ExifRotate.ExifOrientation)curExifOrientation));
                        }
                        else
                        {
                            filesToProcess.Add(new FileProcessInfo(file));
                        }
                        
                    }
                	
                }

                RenderItemInfo renderInfo;

                int currentProcessCount = 0;
                int renderedCount = 0;

                foreach (FileProcessInfo pfi in filesToProcess)
                {
                    // Cancellation is also checked between files; RenderComplete is raised with
                    // the number written so far.
                    if (this._Cancel)
                    {
                        // we have been cancelled;
                        this.RenderComplete(new RendererResult(RendererResultCode.Cancel), renderedCount);
                        return;
                    }

                    this.ProgressChanged(currentProcessCount, filesToProcess.Count);

                    // to catch GDI+ and other errors that might occur
                    try
                    {

                        renderInfo = new RenderItemInfo(pfi.SourceFile);
                        renderInfo.IsPartOfGallery = gallery;

                        // The thumbnail always comes first; the gallery pass reuses the same
                        // RenderItemInfo so both sizes land on one entry.
                        this.GenerateThumbNail(pfi, isLicensed, exifAutoRotate, renderInfo, false);

                        if (!this._Preview)
                        {
                            // dont process g-images if we are only previewing the thumbnails
                            if (gallery)
                            {
                                this.GenerateThumbNail(pfi, isLicensed, exifAutoRotate, renderInfo, true);
                            }
                        }

                        _LastRenderData.Add(renderInfo);
                        
                        ++renderedCount;

                        // Unlicensed runs stop after 50 written files; the check follows the
                        // increment, so the 50th file is still written.
                        if (!isLicensed && (renderedCount >= 50))
                        {
                            this.RenderComplete(new RendererResult(RendererResultCode.Unregistered), renderedCount);
                            return;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // dont send completed message, it must be sent from the calling method
                        this.AddGetError(ex.Message, true);

                        // did the user choose to ignore errors and continue ?
                        if (!Globals.CurrentProfile.IgnoreErrors)
                        {
                            this.RenderComplete(new RendererResult(RendererResultCode.Exception,ex), renderedCount);
                            return;
                        }
                    }


                    currentProcessCount++;

                    // Preview renders one file only; it still falls through to the normal
                    // completion events below.
                    if (this._Preview)
                    {
                        // exit the current loop, we render one image and return
                        break;
                    }

                }

                // send a completed event
                this.ProgressChanged(filesToProcess.Count, filesToProcess.Count);
                this.RenderComplete(new RendererResult(RendererResultCode.Success), renderedCount);
                
            }
            catch (Exception ex)
            {
                // Anything thrown outside the per-file try, such as a bad source folder, ends the
                // run with a count of 0.
                this.AddGetError(ex.Message, true);
                this.RenderComplete(new RendererResult(RendererResultCode.Exception, ex), 0);
                return;
            }
		}


		
		private void UpdateLastRenderData(ref Bitmap thumb, bool galleryImage, string targetFilename, RenderItemInfo curInfo)
		{
			if(galleryImage)
			{
                curInfo.GallerySize = thumb.Size;
                curInfo.GalleryFileInfo = new FileInfo(targetFilename);
			}
			else
			{
				curInfo.ThumbSize = thumb.Size;
				curInfo.ThumbFileInfo = new FileInfo(targetFilename);
                
			}
		}
		
		/// <summary>
		/// Writes the thumb to disk
		/// </summary>
		/// <param name="thumb">bitmap to write out</param>
		/// <param name="fi">file info for original, for working out folder locations etc</param>
		/// <param name="galleryImage">true if writing a gallery image</param>
		/// <returns>fully qualified path to the target file</returns>
		private string WriteThumbNailToDisk(ref Bitmap thumb, ref FileInfo fi, bool galleryImage)
		{
			// work out new file
			string targetFilename = FileUtils.TargetFilename(fi, _DestinationDirectory,null,galleryImage).FullName;

			// write jpg file to disk
			using (FileStream fsOut=new FileStream(targetFilename,FileMode.CreateNew ))
			{
				// have we already loaded the current save type ?
				if(_CurrentSaveFormat == null || this._CurrentSaveFormat.Guid!=Globals.CurrentProfile.SaveFormat.FileType.Format)
				{
					 _CurrentSaveFormat= new ImageFormat(Globals.CurrentProfile.SaveFormat.FileType.Format);
				}
				BitmapUtils.Save(thumb, fsOut, _CurrentSaveFormat,Globals.CurrentProfile.SaveFormat.JpegQuality, Globals.CurrentProfile.SaveFormat.UseOcttreeGif,Globals.CurrentProfile.SaveFormat.UseOcttreePng);
			
				
				if (fsOut != null) fsOut.Close();
			}

            return targetFilename;
		}
		
		/// <summary>
		/// Updates the exif orientation if present and copies the original images resolution
		/// </summary>
		/// <param name="thumb">bitmap to write data to</param>
		/// <param name="srcImg">bitmap to copy from</param>
		/// <param name="updatedExifOrientation">ExifOrientation property or null if not present</param>
		private void WriteMetaData(ref Bitmap thumb, ref Bitmap srcImg, ref PropertyItem updatedExifOrientation)
		{
            if (updatedExifOrientation != null)
            {
                try
                {
                    thumb.SetPropertyItem(updatedExifOrientation);
                }
                catch (NotSupportedException)
                {
                    // libgdiplus keeps no EXIF on a bitmap it made; the thumbnail goes without.
                }
            }

			// write out resolution
			thumb.SetResolution(srcImg.HorizontalResolution, srcImg.VerticalResolution);
		}
		
		/// <summary>
		/// Renders a thumbnail from the passed file
		/// </summary>
		/// <param name="pfi">process info of the image to render</param>
		internal void GenerateThumbNail(FileProcessInfo pfi, bool licensed, bool exifAutoRotate, RenderItemInfo curInfo, bool galleryImage)
		{
            FileInfo fi = pfi.SourceFile;

			// The image is opened before the try below, so a file that cannot be read throws
			// straight to Render and not to the ExternalException handler.
			Bitmap thumb=null,
				srcImg= (Bitmap)(Image.FromFile(fi.FullName,_UseEmbeddedColourManagement));

            // save the property items / exif data from the original image
            PropertyItem[] propertyItems = null;
            try
            {
                propertyItems = srcImg.PropertyItems;
            }
            catch
            {
                // .net 1.0 throws errors for gifs
                propertyItems = new PropertyItem[0];
            }

            // Taken from the unrotated image so ExifRotate sees the original property ids.
            int[] propListIds = srcImg.PropertyIdList;

            ResizeType resizeType;

            if (galleryImage)
            {
                resizeType = Globals.CurrentProfile.GalleryResizeType;
            }
            else
            {
                resizeType = Globals.CurrentProfile.ResizeType;
            }
				
			try
			{


				PropertyItem updatedExifOrientation = null;

				if(exifAutoRotate)
				{
					// May replace srcImg; the finally disposes whichever bitmap srcImg then refers
					// to.
					srcImg = ExifRotate.RotateFromExifData(srcImg, propertyItems, propListIds, out updatedExifOrientation, pfi.Orientation);
				}


                // deal with the resolution settings if we dont want to use the original images resolution
                ResolutionInfo resInfo = Globals.CurrentProfile.ResolutionInfo;

                if (resInfo.UseUniformResolution)
                {
                    // Applied to the source so WriteMetaData later copies this uniform resolution
                    // onto the thumbnail.
                    srcImg.SetResolution(resInfo.X, resInfo.Y);
                }

                int imageTargetWidth = 300;
				int imageTargetHeight = 200;
				
				// dont generate implicit gallery images option
				bool leaveOutGalleryImages = (!Globals.CurrentProfile.GenerateGalleryImages);

                // if we are NOT generating gallery images, the gallery pass writes the
                // (rotated) original image as it is instead of resizing it

                if (galleryImage)
                {
                    // With gallery generation off, the gallery pass saves the whole rotated source
                    // unchanged and skips resizing, plugins and the watermark.
                    if (leaveOutGalleryImages)
                    {
                        // write the original resolution and return - no need to process this image
						if(updatedExifOrientation != null)
						{
							srcImg.SetPropertyItem(updatedExifOrientation);
						}
						
                        string targetFilename = this.WriteThumbNailToDisk(ref srcImg, ref fi, galleryImage);
                        this.UpdateLastRenderData(ref srcImg, galleryImage, targetFilename, curInfo);

                        return;
                    }
                }


                // use the gallery size for the gallery pass, otherwise the thumbnail size

                if (galleryImage && !leaveOutGalleryImages)
                {
                    imageTargetWidth = Globals.CurrentProfile.GallerySize.Width;
                    imageTargetHeight = Globals.CurrentProfile.GallerySize.Height;
                }
                else
                {
                    imageTargetWidth = Globals.CurrentProfile.TargetSize.Width;
                    imageTargetHeight = Globals.CurrentProfile.TargetSize.Height;

                    // Records the source size as the gallery size on the thumbnail pass, so it
                    // reflects the unresized image when no gallery image is generated.
                    curInfo.GallerySize = srcImg.Size;
                }

                Rectangle rectDest, rectSrc = new Rectangle(0, 0, srcImg.Width, srcImg.Height);

                // go and get processing dimentions
                Resize.ProcessDimentions dimentions = GetDimentions(rectSrc, imageTargetWidth, imageTargetHeight, resizeType);
                rectSrc = dimentions.SourceRect;
                rectDest = dimentions.DestRect;

                // dest bitmap
                if (resizeType == ResizeType.ConstrainHeight || resizeType == ResizeType.ConstrainWidth)
                {
                    // dont square the image
                    thumb = new System.Drawing.Bitmap(rectDest.Width, rectDest.Height);
                }
                else
                {
                    // square off the image
                    thumb = new System.Drawing.Bitmap(imageTargetWidth, imageTargetHeight);
                }
                // The effect plug-ins copy this resolution to the bitmaps they make, and a new
                // bitmap has none under libgdiplus.
                thumb.SetResolution(srcImg.HorizontalResolution, srcImg.VerticalResolution);


                Graphics graphic = Graphics.FromImage(thumb);
                graphic.CompositingQuality = CompositingQuality.HighQuality;
                graphic.SmoothingMode = SmoothingMode.HighQuality;

                // user has selected the Resize method
                graphic.InterpolationMode = Globals.CurrentProfile.ResizeMethod.Mode;

                // only clear if we are using scale in this path
                if (resizeType == ResizeType.Scale)
                {
                    // Scale can leave borders around the centred image, so the fill colour is
                    // painted first.
                    graphic.Clear(Globals.CurrentProfile.SaveFormat.FillColour);
                }

                ImageAttributes attr = new ImageAttributes();

                // set callback for cancel operations
                Graphics.DrawImageAbort cancelCallback = new Graphics.DrawImageAbort(this.DrawImageCallback);

                // must use the overload signature for specifying src and dest rectangle, there is a bug in the GDI+
                // which DOESNT ALLOW YOU TO SPECIFY CANCEL OPERATION WHEN SUPPLYING DESTRECT / SRCRECT of type Rectangle
                graphic.DrawImage(srcImg, rectDest, rectSrc.X, rectSrc.Y, rectSrc.Width, rectSrc.Height, GraphicsUnit.Pixel, attr, cancelCallback);

                // draw on unlicensed logo if required
                if (!licensed)
                {
                    // only put the unlicensed logo on about 30% of the time
                    Random rand = new Random();

                    // About 30 percent of images get the logo, since NextDouble is uniform in
                    // [0,1).
                    if (rand.NextDouble() <= (double)0.30f)
                    {

                        // Logo width is a third of the thumbnail, capped at the logo's own width;
                        // height keeps its aspect. A 300-wide thumb and 200x100 logo give 100x50.
                        int logoTargetSize = thumb.Width / 3;

                        if (logoTargetSize > this._Unlicensed.Width)
                        {
                            logoTargetSize = this._Unlicensed.Width;
                        }

                        int logoWidth = logoTargetSize;
                        int logoHeight = (int)(logoTargetSize * ((float)this._Unlicensed.Height / (float)this._Unlicensed.Width));

                        // The upper bound is exclusive, so the logo lies fully inside the thumbnail
                        // unless it is taller than the thumbnail; then it starts at the top.
                        int x = rand.Next(0, thumb.Width - logoWidth);
                        int y = rand.Next(0, Math.Max(0, thumb.Height - logoHeight));

                        Rectangle rectLogo = new Rectangle(x, y, logoWidth, logoHeight);

                        graphic.DrawImage(this._Unlicensed, rectLogo, 0, 0, this._Unlicensed.Width, this._Unlicensed.Height, GraphicsUnit.Pixel, attr);
                    }
                }

                // render operations complete
                graphic.Dispose();
                attr.Dispose();

                // apply the effects unless this is a gallery image and plugins are not applied to gallery images
                if (!galleryImage || Globals.CurrentProfile.ApplyPluginsToGalleryImages)
                {
                    // apply the effect chain from the user settings
                    PluginArgs pArgs = new PluginArgs(fi);

                    foreach (EffectObject effect in Globals.CurrentProfile.EffectsChain)
                    {
                        ITNPlugin thisPlugin = Functions.GetPluginInstance(effect);
                        // Each plugin receives the previous result and may return a new bitmap;
                        // only the final one is disposed in the finally.
                        thumb = thisPlugin.Render(thumb, pArgs);
                    }
                }

                // set additional exif properties before writing metadata as this actually gets lost in some instances
                this.SetExifProperties(ref thumb, propertyItems);
                this.WriteMetaData(ref thumb,
                    ref srcImg,
                    ref updatedExifOrientation);

                string actualTargetFilename = this.WriteThumbNailToDisk(ref thumb, ref fi, galleryImage);
                this.UpdateLastRenderData(ref thumb, galleryImage, actualTargetFilename, curInfo);
			}
			catch(ExternalException)
			{
				// A GDI+ failure to draw or save this file goes to Render, which logs it; a draw
				// aborted by Cancel ends here and Render reports the cancel
				if(!this._Cancel) throw;
			}
			catch(Exception ex)
			{
				throw ex;
			}
				
			finally
			{
				if(srcImg!=null)
				{
					srcImg.Dispose();
				}

				if(thumb!=null)
				{
					thumb.Dispose();
				}
			}
		}
		
		
		/// <summary>
		/// Performs the calculation for resizing
		/// </summary>
		/// <param name="source">original dimensions</param>
		/// <param name="targetW">target width</param>
		/// <param name="targetH">target height</param>
		/// <param name="resizeType">type of resizing (see below)</param>
		/// <returns></returns>
		private Resize.ProcessDimentions GetDimentions(Rectangle source, int targetW, int targetH, ResizeType resizeType)
		{
			// targets for x + y defaults to top left

			Rectangle destRect;
			
			// All modes keep the whole source rectangle; only the destination rectangle differs.
			switch(resizeType)
			{
				case ResizeType.Stretch:
					// this will stretch the image to fit the target size
					destRect = new Rectangle(0,0,targetW,targetH);
					return new Resize.ProcessDimentions(source,destRect);
				case ResizeType.Crop:
					// crop to center
					return Resize.Crop(source,targetW,targetH,Resize.AnchorPosition.Center);
				case ResizeType.Scale:
					// fit to size
					return Resize.FixedSize(source,targetW,targetH);
				case ResizeType.ConstrainWidth:
					// contrain by width and do not square
					return Resize.ConstrainProportions(source, targetW, Resize.Dimensions.Width);
				case ResizeType.ConstrainHeight:
					// contrain by height and do not square
					return Resize.ConstrainProportions(source, targetH, Resize.Dimensions.Height);
				default:
					// default behaviour to stretch
					destRect = new Rectangle(0,0,targetW,targetH);
					return new Resize.ProcessDimentions(source,destRect);
			}
		}
		
		private void SetExifProperties(ref Bitmap thumb, PropertyItem[] props)
		{
			// should we write the original exif to the smaller images ?

			Size s = Globals.CurrentProfile.ExifInfo.RemoveThumbnailSize;
			bool autoRemove = Globals.CurrentProfile.ExifInfo.AutoRemoveFromSmallThumbs;
			
			// Original EXIF is dropped only when auto-removal is on and the thumbnail is smaller
			// than the limit in both dimensions.
			if(!(autoRemove) || (thumb.Width >= s.Width) || (thumb.Height >=s.Height))
			{

				// copy the original exif properties to the new image
				try
				{
					for(int i=0; i < props.Length; i++)
					{
						thumb.SetPropertyItem(props[i]);
					}
				}
				catch(NotSupportedException)
				{
					// libgdiplus keeps no EXIF on a bitmap it made; the thumbnail goes without.
				}
			}
		}

	}
}
