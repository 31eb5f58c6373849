/*
 * Holds how output files are renamed: a renaming type plus the prefix and suffix strings. Clone
 * passes the three values to a new instance, and because strings are immutable the copy is fully
 * independent of this one.
 */
using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// The settings for the output file naming
	/// </summary>
	[Serializable, DoNotObfuscate]
	class FileNameType : ICloneable
	{
		protected RenamingType _RenamingType;
		protected string _Prefix;
		protected string _Suffix;

		/// <summary>
		/// Constructor
		/// </summary>
		public FileNameType()
		{
			// The default type is Suffix, and the prefix and suffix both get a value whichever
			// type is chosen.
			_RenamingType = RenamingType.Suffix;
			_Prefix = "thumb_";
			_Suffix = "_thumb";
		}

		/// <summary>
		/// Stores the arguments as given, with no null check, and Clone uses this overload to make
		/// its copy.
		/// </summary>
		public FileNameType(RenamingType type, string prefix, string suffix)
		{
			_RenamingType = type;
			_Prefix = prefix;
			_Suffix = suffix;
		}

		/// <summary>
		/// Property for the Renaming type (suffix, prefix or none)
		/// </summary>
		public RenamingType RenamingType
		{
			get {return _RenamingType ;}
			set {_RenamingType = value;}
		}

		/// <summary>
		/// The prefix used in the RenamingType
		/// </summary>
		public string Prefix
		{
			get {return _Prefix ;}
			set {_Prefix = value;}
		}

		/// <summary>
		/// The suffix used in the RenamingType
		/// </summary>
		public string Suffix
		{
			get {return _Suffix ;}
			set {_Suffix = value;}
		}
			
		/// <summary>
		/// Function for cloneing an object
		/// </summary>
		public object Clone()
		{
			return new FileNameType(_RenamingType, _Prefix, _Suffix);
		}
	}

	/// <summary>
	/// How output files are named
	/// </summary>
	internal enum RenamingType {Prefix,Suffix,Numeric,CopySource}
}
