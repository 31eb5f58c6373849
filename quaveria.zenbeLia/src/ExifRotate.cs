/*
 * Turns a photo upright using its camera orientation tag or a forced orientation, draws it rotated
 * onto a new bitmap with width and height swapped, and resets the tag to Straight.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace quaveria.zenbeLia
{
	class ExifRotate
	{
		internal const int EXIF_ORIENTATION = 0x0112;

		/// <summary>
		/// Retrieves Exif orientation flag if available, otherwise 
		/// returns standard default orientation
		/// </summary>
		/// <param name="props"></param>
		/// <returns></returns>
		internal static ExifOrientation GetOrientation(PropertyItem[] props)
		{			
			foreach( PropertyItem pi in props )
			{
				if(pi.Id == EXIF_ORIENTATION)
				{
					return (ExifOrientation)pi.Value[0];
				}
			}
			
			return ExifOrientation.Straight;    
		}

		internal static Bitmap RotateFromExifData(Bitmap bm, PropertyItem[] props, int[] propIdList, out PropertyItem updatedItem, ExifOrientation forcedOrientation)
		{
			updatedItem = null;
			Bitmap rotated = null;

			float angle = 0;

			int xOffset = 0;
			int yOffset = 0;
						
			ExifOrientation orientation;
			
			// Straight also means "not forced", so a forced Straight still falls back to the tag.
			if(forcedOrientation != ExifOrientation.Straight) 
			{
				orientation = forcedOrientation;
			}
			else 
			{
				orientation = GetOrientation(props);
			}

			switch (orientation) 
			{
				case ExifOrientation.Left:
					rotated = new Bitmap(bm.Height, bm.Width);
					angle = 90;
					xOffset = 0;
					// For a 400x300 image, drawing at y -300 and then turning 90 degrees puts the
					// image on x 0 to 300 of the 300x400 canvas.
					yOffset = -bm.Height;
					break;
				case ExifOrientation.Right:
					rotated = new Bitmap(bm.Height, bm.Width);
					angle = 270;
					xOffset = -bm.Width;
					yOffset = 0;
					break;                
				default:
					// Other orientations return the input untouched and leave updatedItem null.
					return bm;
			}
            
			Graphics g = Graphics.FromImage(rotated);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.RotateTransform(angle);
			g.DrawImage(bm, xOffset, yOffset, bm.Width, bm.Height);
			g.Dispose();

			// update the EXIF orientation flag to Straight
			int orientationIndex = Array.IndexOf(propIdList, EXIF_ORIENTATION);
			if(orientationIndex > -1) 
			{
				// propIdList must list the ids in the same order as props, because its index is
				// used on props.
				PropertyItem p = props[orientationIndex];
				p.Value = BitConverter.GetBytes((int) ExifOrientation.Straight);
				updatedItem = p;
			}

			// The source bitmap is disposed after drawing, so callers must use only the returned
			// one.
			bm.Dispose();

			return rotated;        
		}

		internal enum ExifOrientation : byte {
			Straight = 1,
			Left = 6,
			Right = 8
		}
	}
}
