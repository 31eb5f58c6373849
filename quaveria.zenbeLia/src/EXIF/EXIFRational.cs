/*
 * Decodes an eight-byte camera rational made of two little-endian 32-bit integers, numerator first
 * and then denominator, read from the start of an array or from a given offset.
 */
using System;

namespace quaveria.zenbeLia.EXIF
{
	public struct EXIFRational
	{
		public int	Denominator;
		public int	Numerator;

		public EXIFRational(byte[] data)
		{
			this.Denominator	= 0;
			this.Numerator		= 0;

			// Shorter input leaves both fields at zero, which ToString reports as N/A.
			if (data.Length >= 8)
			{
				this.Numerator  = (int)data[0];
				this.Numerator |= (int)data[1] << 8;
				this.Numerator |= (int)data[2] << 16;
				this.Numerator |= (int)data[3] << 24;
				this.Denominator  = (int)data[4];
				this.Denominator |= (int)data[5] << 8;
				this.Denominator |= (int)data[6] << 16;
				this.Denominator |= (int)data[7] << 24;
			}
		}

		public EXIFRational(byte[] data, int ofs)
		{
			this.Denominator	= 0;
			this.Numerator		= 0;

			if (data.Length >= ofs + 8)
			{
				this.Numerator  = (int)data[ofs];
				this.Numerator |= (int)data[ofs+1] << 8;
				this.Numerator |= (int)data[ofs+2] << 16;
				this.Numerator |= (int)data[ofs+3] << 24;
				this.Denominator  = (int)data[ofs+4];
				this.Denominator |= (int)data[ofs+5] << 8;
				this.Denominator |= (int)data[ofs+6] << 16;
				this.Denominator |= (int)data[ofs+7] << 24;
			}
		}

		public override string ToString()
		{
			// Formats the quotient with two decimals in the current culture; for example, bytes 0A
			// 00 00 00 04 00 00 00 give 10/4, shown as 2.50.
			return (0==Denominator) ? "N/A" : String.Format("{0:F2}",(double)Numerator / Denominator);
		}
	}
}
