/*
 * Describes a font for the gallery pages and turns it into a CSS declaration block. GetStyleString
 * always writes the size, family and colour, and adds the bold, italic and underline rules only
 * when their flags are set.
 */
using System;
using System.Drawing;
using System.Text;

namespace quaveria.zenbeLia
{
	[Serializable, DoNotObfuscate]
	struct FontInfo
	{

		public string Family;
		public float PointSize;
		public bool Bold;
		public bool Italic;
		public bool Underline;
		public Color Colour;

		public FontInfo(string family, float pointSize, bool bold, bool italic, bool underline, Color colour)
		{
			Family = family;
			PointSize = pointSize;
			Bold = bold;
			Italic = italic;
			Underline = underline;
			Colour = colour;
		}

		// Takes the information and converts it into 
		// a string we can use in a HTML file.
		public string GetStyleString()
		{
			// For Arial at 10 points in bold, this yields " { font-size: 10pt; font-family: Arial;
			// color: " plus the colour code, then "; font-weight: bold;  } ". No selector is
			// written, so the caller has to put one in front.
			StringBuilder s = new StringBuilder();

			s.Append(" { ");
			s.Append("font-size: ");
			s.Append(PointSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
			s.Append("pt; ");

			s.Append("font-family: ");
			s.Append(Family);
			s.Append("; ");

			s.Append("color: ");
			s.Append(HtmlGenerator.GetHtmlColourCode(Colour));
			s.Append("; ");

			if (Bold) { s.Append("font-weight: bold; "); }
			if (Italic) { s.Append("font-style: italic; "); }
			if (Underline) { s.Append("text-decoration: underline; "); }
			
			s.Append(" } ");
			
			return s.ToString();
		}
	}
}
