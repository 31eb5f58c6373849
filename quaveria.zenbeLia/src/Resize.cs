/*
 * Works out which source rectangle to draw and where to draw it, for a given source size and
 * target size; Renderer.GetDimentions chooses the method by resize type. Every method returns the
 * whole source as the source rectangle and puts all scaling and placement into the destination
 * rectangle, whose offsets may be negative.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace quaveria.zenbeLia
{
	internal class Resize
	{
		internal class ProcessDimentions
		{
			protected Rectangle _Source;
			protected Rectangle _Dest;

			public ProcessDimentions(Rectangle source, Rectangle dest)
			{
				this._Source=source;
				this._Dest=dest;
			}

			public Rectangle SourceRect
			{
				get
				{
					return this._Source;
				}
				set
				{
					this._Source=value;
				}
			}

			public Rectangle DestRect
			{
				get
				{
					return this._Dest;
				}
				set
				{
					this._Dest=value;
				}

			}

		}
		
		
		public static ProcessDimentions Crop(Rectangle source, int Width, int Height, AnchorPosition Anchor)
		{
			//Original
			int ow = source.Width;
			int oh = source.Height;

			//target
			int oX = 0;
			int oY = 0;
			int dX = 0;
			int dY = 0;

			float ratio = 0f;
			float ratioW = (float)Width / (float)ow;
			float ratioH = (float)Height / (float)oh;

			// Scaling by the larger ratio makes the image cover the whole target, so one side
			// overflows and is offset to the anchor. For example, a 400x300 source into 150x150
			// gives ratioW 0.375 and ratioH 0.5, so ratio is 0.5, the size is 200x150 and dX is
			// -25.
			if (ratioH < ratioW)
			{
				ratio = ratioW;
				// Only Top and Bottom matter here, where the height overflows; Left or Right fall
				// to the default and centre the image.
				switch (Anchor)
				{
					case AnchorPosition.Top:
						dY = 0;
						break;
					case AnchorPosition.Bottom:
						dY = (int)Math.Round(Height - oh * ratio,0);
						break;
					default:
						dY = (int)Math.Round((Height - oh * ratio) / 2,0);
						break;
				}
			}
			else
			{
				ratio = ratioH;
				switch (Anchor)
				{
					case AnchorPosition.Left:
						dX = 0;
						break;
					case AnchorPosition.Right:
						dX = (int)Math.Round(Width - ow * ratio,0);
						break;
					default:
						dX = (int)Math.Round((Width - ow * ratio) / 2,0);
						break;
				}
			}

			int destWidth = (int)Math.Round(ow * ratio,0);
			int destHeight = (int)Math.Round(oh * ratio,0);

			return new ProcessDimentions(new Rectangle(oX, oY, ow, oh), new Rectangle(dX, dY, destWidth, destHeight));
		}

		public static ProcessDimentions FixedSize(Rectangle source, int Width, int Height)
		{
			//Original
			int ow = source.Width;
			int oh = source.Height;

			//target
			int oX = 0;
			int oY = 0;
			int dX = 0;
			int dY = 0;

			float ratio = 0f;
			float ratioW = (float)Width / (float)ow;
			float ratioH = (float)Height / (float)oh;

			// Scaling by the smaller ratio fits the image inside the target, leaving bars that
			// Render clears to the fill colour. For example, 300x200 into 150x150 gives ratio 0.5,
			// a 150x100 image and dY 25.
			if (ratioH < ratioW)
			{
				ratio = ratioH;
				dX = (int)Math.Round((Width - ow * ratio) / 2,0);
			}
			else
			{
				ratio = ratioW;
				dY = (int)Math.Round((Height - oh * ratio) / 2,0);
			}

			int destWidth = (int)Math.Round(ow * ratio,0);
			int destHeight = (int)Math.Round(oh * ratio,0);

			return new ProcessDimentions(new Rectangle(oX, oY, ow, oh), new Rectangle(dX, dY, destWidth, destHeight));
		
		}
		
		public static ProcessDimentions ConstrainProportions(Rectangle source, int Size, Dimensions Dimension)
		{

			//Original
			int ow = source.Width;
			int oh = source.Height;

			//target
			int oX = 0;
			int oY = 0;
			int dX = 0;
			int dY = 0;

			float ratio = 0f;

			switch (Dimension)
			{
				case Dimensions.Width:
					// For example, constraining a 400x300 source to width 200 gives ratio 0.5 and
					// a 200x150 image. The renderer sizes its bitmap to this rectangle rather than
					// to the target.
					ratio = (float)Size / (float)ow;
					break;
				default:
					ratio = (float)Size / (float)oh;
					break;
			}
			int destWidth = (int)Math.Round(ow * ratio,0);
			int destHeight = (int)Math.Round(oh * ratio,0);

			return new ProcessDimentions(new Rectangle(oX, oY, ow, oh), new Rectangle(dX, dY, destWidth, destHeight));
		}

		public enum AnchorPosition
		{
			Top, Center, Bottom, Left, Right
		}
		public enum Dimensions
		{
			Width, Height
		}
	}

}
