/*
 * Holds a uniform-resolution flag and X and Y resolution values, which default to true and 72 by
 * 72. All three fields are value types, so the copy that Clone returns is fully independent.
 */
using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Contains information about resolution for the thumbnails
	/// </summary>
	[Serializable, DoNotObfuscate]
	public class ResolutionInfo : ICloneable
	{
		protected bool _UseUniformResolution;
		/// <summary>
		/// Both values are floats with no range check, so zero or negative values are accepted.
		/// </summary>
		protected float _x;
		protected float _y;

		public ResolutionInfo()
		{
			_UseUniformResolution = true;
			_x = 72;
			_y = 72;
		}

		public ResolutionInfo(bool UseUniformResolution, float X, float Y)
		{
			_UseUniformResolution = UseUniformResolution;
			_x = X;
			_y = Y;
		}
		
		public bool UseUniformResolution
		{
			get { return _UseUniformResolution; }
			set { _UseUniformResolution = value; }
		}

		
		public float X
		{
			get { return _x; }
			set { _x = value; }
		}

		public float Y
		{
			get { return _y; }
			set { _y = value; }
		}
		
		public object Clone()
		{
			return new ResolutionInfo(_UseUniformResolution, _x, _y);
		}
	}
}
