using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using md2Plugin_Interface;

namespace md2Plugin_TextComposite
{	
	/// <summary>
	/// Text compositing post effect plugin.
	/// </summary>
	public class Engine: ITNPlugin
	{		
		protected const string	PLUGIN_VERSION	= "1.0";
		protected const string	PLUGIN_TYPE		= "quaveria Thumbnailer Post Effect";
		protected const string	PLUGIN_NAME		= "Text Compositing Plugin";

		
		protected ArrayList	_Parameters	= null;
		protected Config	_Config		= null;


		/// <summary>
		/// Constructor. No params because it is loaded by a Reflection call
		/// </summary>
		public Engine()
		{
			//
			// Parameters minimalistic settings
			//
			_Parameters = new ArrayList();
			// Parameters are read by position: font, size, style, eight color values, the effect,
			// text, then x and y. The order of these additions must stay fixed.
			_Parameters.Add( "Arial" );  // font
			_Parameters.Add( "27.75" );  // size
			_Parameters.Add( "Regular" );
			
			//start and finish colors
			_Parameters.Add( "255" );
			_Parameters.Add( "250" );
			_Parameters.Add( "250" );
			_Parameters.Add( "250" );
			_Parameters.Add( "128" );
			_Parameters.Add( "0" );
			_Parameters.Add( "0" );
			_Parameters.Add( "0" );
			_Parameters.Add( "0" );	// effect
			
			
			// text
			_Parameters.Add( "quaveria text" );

			// compositing text position
			_Parameters.Add( "25" );	//x
			_Parameters.Add( "25" );	//y
		}
		

		/// <summary>
		/// Returns the Parameters used by this plugin as an ArrayList of strings
		/// </summary>
		/// <returns></returns>
		public System.Collections.ArrayList GetParameters() 
		{
			return _Parameters;
		}

		/// <summary>
		/// Sets the Parameters used by this plugin using an ArrayList of strings
		/// </summary>
		/// <param name="pars"></param>
		public void SetParameters( System.Collections.ArrayList pars)
		{
			// Stores the caller's list itself, so later changes to it by the caller show up here.
			_Parameters = pars;
		}

		/// <summary>
		/// Changes a single parameter
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="idx"></param>
		public void SetParameter( Object obj, int idx)
		{
			// Throws if idx is outside the current list.
			_Parameters[idx] = obj;
		}

		/// <summary>
		/// This is called to receive from the plugin the configuration user control handle
		/// It is called every time the configuration button is clicked in the settings section
		/// of the main form
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.UserControl GetConfigControl()
		{
			// A new panel is built on every call; the previous one is disposed first.
			if(_Config != null ) _Config.Dispose();
			_Config = new Config(this);
			return _Config;
		}

		/// <summary>
		/// This is called by the calling class to update the local copy of the parameter array
		/// </summary>
		public void UpdateParametersFromGUI()
		{
			// Does nothing until GetConfigControl has been called at least once.
			if ( _Config != null )
				_Config.UpdateParameters();
		}

		/// <summary>
		/// This gets the version information from the plugin
		/// The array consists of 
		/// [0] the version number - a call to this should be made to ensure the structures are same
		/// [1] the type of this plugin
		/// [2] the name of the plugin
		/// The array can have more info
		/// </summary>
		/// <returns></returns>
		public string[] GetVersion()
		{
			// The host reads the entries by position: version, type, then name.
			string[] temparray = new string[3];
			temparray[0] = PLUGIN_VERSION;
			temparray[1] = PLUGIN_TYPE;
			temparray[2] = PLUGIN_NAME;
			return temparray;
		}

		/// <summary>
		/// Renders the text on the bitmap using the current parameters
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args">Not used; may be null</param>
		/// <returns></returns>
		public Bitmap Render( Bitmap source, PluginArgs args)
		{
			CompSettings settings;
			FontStyle fs;
			switch( _Parameters[2].ToString() )
			{
				case "Bold":		fs = FontStyle.Bold;		break;
				case "Italic":		fs = FontStyle.Italic;		break;
				case "Strikeout":	fs = FontStyle.Strikeout;	break;
				case "Underline":	fs = FontStyle.Underline;	break;
				default:			fs = FontStyle.Regular;		break;
			}
			settings.font = new Font( _Parameters[0].ToString(), float.Parse( _Parameters[1].ToString() ), fs );
			settings.innerColor = Color.FromArgb( int.Parse( _Parameters[3].ToString() ), int.Parse( _Parameters[4].ToString() ),
				int.Parse( _Parameters[5].ToString() ), int.Parse( _Parameters[6].ToString() ) );
			settings.outlineColor = Color.FromArgb( int.Parse( _Parameters[7].ToString() ), int.Parse( _Parameters[8].ToString() ),
				int.Parse( _Parameters[9].ToString() ), int.Parse( _Parameters[10].ToString() ) );
			settings.effect = byte.Parse( _Parameters[11].ToString() );
			settings.position = new Point( int.Parse( _Parameters[13].ToString() ), int.Parse( _Parameters[14].ToString() ) );
			return Composite( source, settings, _Parameters[12].ToString() );
		}

		/// <summary>
		/// Internal function - receives a bitmap and renders a Text 
		/// on it - then returns the results
		/// The text is drawn based on passed vals
		/// </summary>
		/// <param name="bmp"></param>
		/// <param name="settings"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		Bitmap Composite( Bitmap bmp, CompSettings settings, string text)
		{
			// The bitmap passed in is drawn on directly and returned; no copy is made.
			Point	pnt		= settings.position;
			SolidBrush	sldBrushInner	= new SolidBrush( settings.innerColor );
			Graphics g = Graphics.FromImage( bmp );

			g.InterpolationMode	= InterpolationMode.HighQualityBicubic;
			g.TextRenderingHint	= TextRenderingHint.ClearTypeGridFit;
			
			// An effect value other than 0, 1 or 2 draws nothing and returns the bitmap unchanged.
			switch( settings.effect )
			{
				case 0:
					// Integer division: an image narrower or shorter than 4 pixels gives a zero
					// dimension, which the Bitmap constructor rejects.
					int width	= bmp.Width/4;
					int height	= bmp.Height/4;
					Bitmap	bmpShadow= new Bitmap( width, height);
					bmpShadow.SetResolution( bmp.HorizontalResolution, bmp.VerticalResolution);
					Graphics	gShadow	= Graphics.FromImage( bmpShadow );
					gShadow.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					// The shadow is drawn at a quarter scale into a bitmap a quarter the size,
					// then stretched back over the whole image, so the enlargement softens its
					// edges into a glow. The translation grows with the font, e.g. 27.75 points
					// gives about 0.69 pixels.
					Matrix		matShadow = new Matrix( 0.25f, 0, 0, 0.25f, settings.font.SizeInPoints/40, settings.font.SizeInPoints/40);
					gShadow.Transform = matShadow;
					matShadow.Dispose();
					SolidBrush	sldBrushOutline = new SolidBrush( settings.outlineColor );
					gShadow.DrawString( text, settings.font, 
						sldBrushOutline, pnt.X, pnt.Y, 
						StringFormat.GenericTypographic);
					sldBrushOutline.Dispose();
					gShadow.Dispose();
				
					// Stretching the quarter-size bitmap to the full size blurs the outline color;
					// it must be drawn before the inner text so the sharp text sits on top of the
					// glow.
					g.DrawImage( bmpShadow, 
						new Rectangle( new Point(0,0), bmp.Size), 
						0, 0, bmpShadow.Width, bmpShadow.Height,
						GraphicsUnit.Pixel );
					
					g.DrawString( text, settings.font, 
						sldBrushInner, pnt.X, pnt.Y, 
						StringFormat.GenericTypographic);
					
					bmpShadow.Dispose();
				break;
				
				case 1:
					// 3d effect with a shade mixed from inner and outline colors
					SolidBrush	sldBrushInnerColor = new SolidBrush( settings.innerColor );
					SolidBrush	sldBrushOutlineColor = new SolidBrush( settings.outlineColor );
					// Each channel is the truncated average of the two colors, e.g. 255 and 128
					// give 191. The sum of two bytes is never negative, so the average stays in 0
					// to 255.
					Color	colorMix = Color.FromArgb( 
						Math.Abs((settings.innerColor.A+settings.outlineColor.A)/2), 
						Math.Abs((settings.innerColor.R+settings.outlineColor.R)/2), 
						Math.Abs((settings.innerColor.G+settings.outlineColor.G)/2), 
						Math.Abs((settings.innerColor.B+settings.outlineColor.B)/2)
						);
					SolidBrush	sldBrushMix  = new SolidBrush(  colorMix );
					
					// Draw order matters: the outline color goes first at the base position, the
					// mix next, the inner color last, so each layer covers part of the one below
					// it.
					g.DrawString( text, settings.font, 
						sldBrushOutlineColor, pnt.X, 
						pnt.Y, 
						StringFormat.GenericTypographic);

					// Offsets grow with font size: 4*size/60 for the middle layer and 2*size/60
					// for the top, e.g. at 27.75 points about 1.85 and 0.93 pixels.
					g.DrawString( text, settings.font, 
						sldBrushMix, 
						pnt.X+(4*settings.font.SizeInPoints/60), 
						pnt.Y+(4*settings.font.SizeInPoints/60), 
						StringFormat.GenericTypographic);
					g.DrawString( text, settings.font, 
						sldBrushInnerColor,
						pnt.X+(2*settings.font.SizeInPoints/60), 
						pnt.Y+(2*settings.font.SizeInPoints/60), 
						StringFormat.GenericTypographic);

					sldBrushInnerColor.Dispose();
					sldBrushOutlineColor.Dispose();
					sldBrushMix.Dispose();
					break;
				case 2:
					sldBrushInnerColor	= new SolidBrush( settings.innerColor );
					sldBrushOutlineColor	= new SolidBrush( settings.outlineColor );
					colorMix		= Color.FromArgb( 
						Math.Abs((settings.innerColor.A+settings.outlineColor.A)/2), 
						Math.Abs((settings.innerColor.R+settings.outlineColor.R)/2), 
						Math.Abs((settings.innerColor.G+settings.outlineColor.G)/2), 
						Math.Abs((settings.innerColor.B+settings.outlineColor.B)/2)
						);
					sldBrushMix	= new SolidBrush(  colorMix );
					
					// Same as effect 1 with the inner and outline colors swapped, which inverts
					// the raised look.
					g.DrawString( text, settings.font, 
						sldBrushInnerColor, pnt.X, 
						pnt.Y, 
						StringFormat.GenericTypographic);
					g.DrawString( text, settings.font, 
						sldBrushMix, 
						pnt.X+(4*settings.font.SizeInPoints/60), 
						pnt.Y+(4*settings.font.SizeInPoints/60), 
						StringFormat.GenericTypographic);
					g.DrawString( text, settings.font, 
						sldBrushOutlineColor,
						pnt.X+(2*settings.font.SizeInPoints/60), 
						pnt.Y+(2*settings.font.SizeInPoints/60), 
						StringFormat.GenericTypographic);
					sldBrushInnerColor.Dispose();
					sldBrushOutlineColor.Dispose();
					sldBrushMix.Dispose();
					break;
			}
			sldBrushInner.Dispose();
			g.Dispose();
			
			return bmp;
		}

		/// <summary>
		/// Settings used when compositing the text
		/// </summary>
		private struct CompSettings
		{
			public Point	position;
			public Font		font;
			public Color	innerColor;
			public Color	outlineColor;
			public byte		effect;
		}
	}
 }
