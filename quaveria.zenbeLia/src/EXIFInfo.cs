/*
 * Holds the EXIF options for output files: auto-rotate, auto-removal for small thumbnails, and the
 * size used for that removal. Clone uses the three-argument constructor, so the size carries over
 * to the copy.
 */
using System;
using System.Drawing;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Settings for handling EXIF data of the output files.
	/// </summary>
	[Serializable]
	public class EXIFInfo : ICloneable
	{
		protected bool _ExifAutoRotate;
		protected bool _AutoRemoveExif;
		protected Size _RemoveThumbSize;

		/// <summary>
		/// Leaves _RemoveThumbSize at its default of 0 by 0, and because Profile's constructor uses
		/// this overload, a new profile has a zero removal size until one is set.
		/// </summary>
		public EXIFInfo(bool AutoRotate, bool AutoRemoveFromSmallThumbs)
		{
			_ExifAutoRotate = AutoRotate;
			_AutoRemoveExif = AutoRemoveFromSmallThumbs;
		}

		public EXIFInfo(bool AutoRotate, bool AutoRemoveFromSmallThumbs, Size RemoveThumbSize)
		{
			_ExifAutoRotate = AutoRotate;
			_AutoRemoveExif = AutoRemoveFromSmallThumbs;
			_RemoveThumbSize = RemoveThumbSize;
		}
		
		public bool AutoRotate
		{
			get { return _ExifAutoRotate; }
			set { _ExifAutoRotate = value; }
		}

		public bool AutoRemoveFromSmallThumbs
		{
			get { return _AutoRemoveExif; }
			set { _AutoRemoveExif = value; }
		}

		public System.Drawing.Size RemoveThumbnailSize
		{
			get { return _RemoveThumbSize; }
			set { _RemoveThumbSize = value; }
		}

		public object Clone()
		{
			return new EXIFInfo(_ExifAutoRotate, _AutoRemoveExif, _RemoveThumbSize);
		}

	}
}
