/*
 * Holds the program's shared helpers and its process-wide state. Functions reads and writes user
 * settings in the per-user application registry key and shows error boxes. It also checks entered
 * text, loads and saves the binary profile held in Globals.CurrentProfile, builds the Renderer
 * kept in Globals.Renderer, loads tips and plugins, and reads a per-folder rotation list. Globals
 * keeps constants and static fields that every caller shares, and its static constructor builds a
 * default profile, so one exists before any profile file replaces it. Most helpers report failure
 * through a bool or a fallback value, while GetPluginInstance throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml;

using WIA;

namespace quaveria.zenbeLia
{
	internal class Functions
	{
		/// <summary>
		/// Win32 call that writes the short 8.3 form of a path into the buffer; the return is the
		/// length written, or the size needed when the buffer is too small, and zero on failure.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		[return: MarshalAs(UnmanagedType.U4)]
		internal static extern int GetShortPathName(
			[MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath, //path as string
			[MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath, //buffer for short path
			[MarshalAs(UnmanagedType.U4)] int cchBuffer); //length of buffer

		#region Registy Control

		/// <summary>
		/// Index 0 is the source folder and index 1 the destination. Missing values fall back to My
		/// Pictures and its Thumbnails subfolder, so a first run gives {MyPictures,
		/// MyPictures\Thumbnails}; if the registry read throws, both become empty strings.
		/// </summary>
		internal static string[] GetDefaultPaths()
		{
			string[] paths = new string[2];

			try
			{
				paths[0] = (string)Application.UserAppDataRegistry.GetValue("SourcePath");
				paths[1] = (string)Application.UserAppDataRegistry.GetValue("DestinationPath");

				if (paths[0] == null) {paths[0] = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);}
				if (paths[1] == null) {paths[1] = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + @"\Thumbnails";}
			}
			catch (Exception)
			{paths[0]=string.Empty;paths[1]=string.Empty;}

			return paths;
		}

		/// <summary>
		/// Expects the same order as GetDefaultPaths and at least two elements; any failure, a
		/// shorter array included, shows an error box and returns false.
		/// </summary>
		internal static bool SetDefaultPaths(string[] paths)
		{
			try
			{
				Application.UserAppDataRegistry.SetValue("SourcePath",paths[0]);
				Application.UserAppDataRegistry.SetValue("DestinationPath",paths[1]);
				return true;
			}
			catch (Exception)
			{
				ErrorBox(@"I had trouble saving the default folders locations in the registry.",@"Your custom folder locations will not be remembered the next time this application is used.");
				return false;
			}
		}

		/// <summary>
		/// The value is stored as the byte's decimal text. A missing value, a non-number or a
		/// number over 255 falls back to Thumbnails, while an in-range number outside the enum is
		/// cast through unchanged.
		/// </summary>
		internal static Globals.ProcessType GetProcessType()
		{
			byte type;

			try
			{
				type=byte.Parse(Application.UserAppDataRegistry.GetValue("ProcessType").ToString());
			}
			catch (Exception)
			{type=(byte)Globals.ProcessType.Thumbnails;}

			return (Globals.ProcessType)type;
		}

		internal static bool SetProcessType(Globals.ProcessType type)
		{
			try 
			{
				Application.UserAppDataRegistry.SetValue("ProcessType",((byte)type).ToString());
				return true;
			}
			catch(Exception)
			{return false;}
		}

		/// <summary>
		/// Tips default to shown when the value is missing or is not text that bool.Parse accepts.
		/// </summary>
		internal static bool GetTips()
		{
			try 
			{
				return bool.Parse(Application.UserAppDataRegistry.GetValue("ShowTips").ToString());
			}
			catch(Exception)
			{return true;}
		}

		internal static bool SetTips(bool show)
		{
			try 
			{
				Application.UserAppDataRegistry.SetValue("ShowTips",show.ToString());
				return true;
			}
			catch(Exception)
			{return false;}
		}
		#endregion

		#region Piece of mind!

		internal static void ErrorBox(Exception ex)
		{
			ErrorBox(ex.Message);
		}

		/// <summary>
		/// Puts a generic headline about the entered options before the details; the two-argument
		/// overload lets the caller supply its own headline.
		/// </summary>
		internal static void ErrorBox(string details)
		{
			MessageBox.Show("There seems to be a problem with the options you have entered.\r\nPlease recheck the values you have entered or selected.\r\n\r\nAdditional Information: "+details,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		internal static void ErrorBox(string text,string details)
		{
			MessageBox.Show(text+"\r\n\r\nAdditional Information: "+details,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		#endregion

		/// <summary>
		/// Probes WIA 2 by creating its COM device manager and discarding it; any failure to create
		/// it reads as unavailable.
		/// </summary>
		internal static bool IsWia2Available()
		{
			try
			{new WIA.DeviceManagerClass();}
			catch {return false;}
			return true;
		}

		/// <summary>
		/// True when the name holds any character from Globals.InvalidFilenameChars.
		/// </summary>
		internal static bool InvalidFileChars(string filename)
		{
			return !(filename.IndexOfAny(Globals.InvalidFilenameChars)==-1);
		}

		/// <summary>
		/// Publishes the new Renderer in Globals.Renderer only after the source folder loads, so a
		/// failed call leaves the earlier renderer in place. Web galleries with Copy Source
		/// renaming are refused before anything is built because the output names would clash. The
		/// unlicensed bitmap reaches the renderer only while Globals.Licenced is false.
		/// </summary>
		internal static bool InitialiseRenderer(string source,string destination,Bitmap unlicensedBitmap)
		{
			Renderer r = null;

			//Check for a common problem with copy source renaming
			if (Globals.CurrentProcessType==Globals.ProcessType.WebGallery)
			{
				if (Globals.CurrentProfile.FileNameType.RenamingType==RenamingType.CopySource)
				{
					MessageBox.Show("There is a problem with your profile settings.\r\n\r\nYou can not use 'Copy Source' renaming with a 'Web Gallery' project as image names will conflict.\r\nPlease choose a different renaming method (such as prefix, or suffix) when producing web galleries.","Profile Settings",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return false;
				}
			}

			try
			{
				if (Globals.Licenced)
				{
					r = new Renderer(destination,true,null);
				}
				else
				{
					r = new Renderer(destination,true,unlicensedBitmap);
				}
			}
			catch (Exception ex)
			{
				ErrorBox(ex.Message,ex.InnerException.Message);
				return false;
			}

			if (!r.LoadDirectory(source))
			{
				ErrorBox("I couldn't find the source folder you specified","Check the folder exists");
				return false;
			}

			Globals.Renderer=r;
			return true;
		}
	
		/// <summary>
		/// Creates or overwrites the file with Globals.CurrentProfile in BinaryFormatter form; the
		/// finally closes the stream on success and failure alike. ReadGlobalProfile reads this
		/// format back.
		/// </summary>
		internal static bool SaveGlobalProfile(string filename)
		{
			FileStream stream = null;
			try 
			{
				stream = File.Create(filename);

				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(stream,Globals.CurrentProfile);
			}
			catch (Exception ex)
			{
				ErrorBox("I encountered a problem saving the profile",ex.Message);
				return false;
			}

			finally 
			{
				if (stream!=null) {stream.Close();}
			}

			return true;
		}

		/// <summary>
		/// The first argument ending in the profile extension wins, compared in lower case, so
		/// "C:\p\Holiday.MTP" matches. If that file is missing, the default profile in
		/// PROFILE_DIRECTORY is tried, and if neither exists the profile from Globals' static
		/// constructor stays.
		/// </summary>
		internal static void LoadDefaultProfile()
		{
			string profileChoice=null;

			//Look for a specific profile in the command line
			foreach (string arg in ThumbMain.argsv)
			{
				if (arg.Trim().ToLower().EndsWith(Globals.PROFILE_EXTENSION))
				{
					profileChoice = arg.Trim();
					break;
				}
			}

			if (profileChoice!=null && File.Exists(profileChoice))
			{
				ReadGlobalProfile(profileChoice);
				return;
			}

			StringBuilder file = new StringBuilder();
			file.Append(Globals.PROFILE_DIRECTORY);
			file.Append(@"\");
			file.Append(Globals.PROFILE_DEFAULT);
			file.Append(Globals.PROFILE_EXTENSION);

			//No profile found on the command line, search for the default profile in the default location
			if (File.Exists(file.ToString())) 
			{
				ReadGlobalProfile(file.ToString());
			}
		}

		/// <summary>
		/// The profile and its name change only after deserialising and casting succeed, so on
		/// failure both keep their earlier values. The name is the file name without extension, so
		/// "C:\x\Holiday.mtp" gives "Holiday".
		/// </summary>
		internal static bool ReadGlobalProfile(string filename)
		{
			System.IO.Stream stream = null;
			try 
			{	
				stream = File.OpenRead(filename);

				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new ProfileBinder();
				Globals.CurrentProfile = (Profile)formatter.Deserialize(stream);
				Globals.CurrentProfileName = Path.GetFileNameWithoutExtension(filename);
			}
			catch (Exception ex)
			{
				ErrorBox("I couldn't load the profile you specified. Maybe it is not a valid ThumbNailer profile file",ex.Message);
				return false;
			}

			finally 
			{
				if (stream!=null) {stream.Close();}
			}

			return true;
		}

		/// <summary>
		/// Lets a profile file build only the types a profile is made of: this program's own and
		/// the framework values they hold. Any other type refuses the file.
		/// </summary>
		private class ProfileBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Framework types a profile may hold besides the program's own, matched by full type
			/// name whatever assembly the stream names.
			/// </summary>
			private static readonly Type[] ProfileValueTypes = {typeof(ArrayList), typeof(Size), typeof(Color), typeof(Guid), typeof(InterpolationMode)};

			public override Type BindToType(string assemblyName, string typeName)
			{
				// Matches this program's assembly by simple name only, so any version passes;
				// GetType with true throws when the named type is absent.
				if (new System.Reflection.AssemblyName(assemblyName).Name == typeof(Profile).Assembly.GetName().Name)
				{
					return typeof(Profile).Assembly.GetType(typeName, true);
				}
				foreach (Type t in ProfileValueTypes)
				{
					if (t.FullName == typeName) {return t;}
				}
				throw new System.Runtime.Serialization.SerializationException("A profile can not hold " + typeName);
			}
		}

		internal static bool FolderExists(string folderPath)
		{
			return Directory.Exists(folderPath);
		}

		/// <summary>
		/// Uses invariant-culture Number style: surrounding whitespace, a sign, a decimal point and
		/// thousands separators pass, so "1,000.5" is numeric but "1e3" is not.
		/// </summary>
		internal static bool IsNumeric(string text)
		{
			double result;
			return double.TryParse(text,System.Globalization.NumberStyles.Number,System.Globalization.CultureInfo.InvariantCulture,out result);
		}

		/// <summary>
		/// Zero in any written form, such as "0.00" or "-0", fails.
		/// </summary>
		internal static bool IsNumericNotZero(string text)
		{
			double result;

			if (double.TryParse(text,System.Globalization.NumberStyles.Number,System.Globalization.CultureInfo.InvariantCulture,out result) && result!=0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Both bounds are inclusive and compared as doubles, so with min 0 and max 10 "10.0"
		/// passes and "10.5" fails.
		/// </summary>
		internal static bool IsNumericInBounds(string text, long min,long max)
		{
			double result;

			if (double.TryParse(text,System.Globalization.NumberStyles.Number,System.Globalization.CultureInfo.InvariantCulture,out result) && (result<=max) && (result>=min))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns at most length characters, adding "..." only when dots is set and text was cut,
		/// so the result can run three past length. Left("holiday",4,true) gives "holi...", and
		/// Left("hol",4,true) gives "hol".
		/// </summary>
		internal static string Left(string host, int length,bool dots)
		{
			bool shortened=false;

			if (length>=host.Length)
			{
				length=host.Length;
			}
			else
			{
				shortened=true;
			}


			if (length==0)
			{
				return string.Empty;
			}

			if (dots && shortened)
			{
				return host.Substring(0,length)+"...";
			}

			return host.Substring(0,length);
		}

		/// <summary>
		/// Clear runs only after the file loads and parses, so a missing or broken file keeps the
		/// tips already held; an error inside the loop keeps the tips read so far. Each Tip's first
		/// attribute, whatever its name, becomes the short text, and a Tip without attributes
		/// throws and ends the loop.
		/// </summary>
		internal static void LoadTips()
		{
			/*
			 * Format - <Tips><Tip id="">contents</Tip></Tips>
			 */
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(AppDomain.CurrentDomain.BaseDirectory+@"\"+Globals.TIPS_FILE);

				//Clear current entries
				Globals._Tips.Clear();

				XmlNodeList tips = xmlDoc.SelectNodes("//Tips/Tip");
				foreach (XmlNode node in tips)
				{
					Tip tip = new Tip();
					tip.Short = node.Attributes[0].Value;
					tip.Long = node.InnerText;
					Globals._Tips.Add(tip);
				}
			}
			catch
			{
				//Couldnt find file, or some other wops
			}
		}

		/// <summary>
		/// With no tips loaded, the current tip becomes an empty Tip whose two strings are null.
		/// </summary>
		internal static void NextTip()
		{
			if (Globals._Tips.Count>0)
			{
				Random random = new Random();
				Globals.CurrentTip=(Tip)Globals._Tips[random.Next(Globals._Tips.Count)];
			}
			else
			{
				Globals.CurrentTip=new Tip();
			}
		}

		/// <summary>
		/// Creates the plugin class from its DLL in the Plugins folder inside the current
		/// AppDomain, then hands it the profile's parameters. Any failure in loading, casting or
		/// SetParameters is rethrown as a plain Exception naming VersionInfo[2], so callers must
		/// catch it.
		/// </summary>
		internal static md2Plugin_Interface.ITNPlugin GetPluginInstance(EffectObject ef)
		{
			string filePath;
			md2Plugin_Interface.ITNPlugin plugin = null;

			try
			{
				//Load the assembly and parameters into the plugin interface
				filePath = AppDomain.CurrentDomain.BaseDirectory+@"\"+Globals.PLUGINS_DIRECTORY+@"\"+ef.EffectAssembly;
				plugin = (md2Plugin_Interface.ITNPlugin)AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(filePath, ef.EffectClassName);
				plugin.SetParameters(ef.Parameters);
			}
			catch
			{
				throw new Exception(@"Could not load plugin '"+ef.VersionInfo[2]+@"' as specified in your current profile. Please check for the correct DLL in the Plugins folder.");
			}

			return plugin;
		}

		/// <summary>
		/// Builds a map from lower-cased, trimmed file name to orientation; a second column other
		/// than left or right gives Straight. A missing file or a read error yields an empty map,
		/// never null. "IMG_1.JPG\tRight" is stored under "img_1.jpg".
		/// </summary>
		internal static HybridDictionary ReadRotationFile(DirectoryInfo sourceDirectory)
		{
			/*
			 * Read in the tab delimited rotate.txt file in the 
			 * source directory. 
			 * 
			 * The first column contains the file name, whilst the
			 * second column specifies left or right.
			 */

			StreamReader sr = null;
			try 
			{
				sr = File.OpenText(sourceDirectory.FullName+@"\"+Globals.ROTATE_FILE);

				// True makes the keys case-insensitive on top of the lowercasing below.
				HybridDictionary files = new HybridDictionary(true);

				string line;
				while ((line = sr.ReadLine())!=null)
				{
					string[] fileRot = line.Split('\t');
					// A blank line or one without a tab names no rotation
					if (fileRot.Length < 2) {continue;}
					ExifRotate.ExifOrientation rotation;
					if (fileRot[1].ToLower().Trim()=="left")
					{rotation=ExifRotate.ExifOrientation.Right;}
					else if (fileRot[1].ToLower().Trim()=="right")
					{rotation=ExifRotate.ExifOrientation.Left;}
					else 
					{rotation=ExifRotate.ExifOrientation.Straight;}
					
					// A file named twice takes its last line
					files[fileRot[0].ToLower().Trim()]=rotation;
				}

				return files;
			}
			catch
			{
				return new HybridDictionary(true);
			}
			finally
			{
				if (sr!=null) {sr.Close();}
			}
		}
	}

	/// <summary>
	/// A tip of the assistant: the short text shown and the long one behind "more information"
	/// </summary>
	internal struct Tip
	{
		public string Short;
		public string Long;
	}

	#region Globals
	
	/// <summary>
	/// Constants and static state that the whole program reads through one class; nothing here is
	/// per instance.
	/// </summary>
	internal class Globals
	{
		public const string DEMO_FILENAME = @"DSCF001";
		public const string DEMO_EXTENTION = @".JPG";
		public const string DEMO_NUMERIC = @"00001";

		public const string PROFILE_EXTENSION = @".mtp";
		public const string PROFILE_DEFAULT = @"default";

		public const string THREAD_NAME = @"ThumbnailRenderThread";
		public const string HTML_THREAD_NAME = @"HtmlRenderThread";
		public const string FTP_THREAD_NAME = @"FtpUploadThread";

		public const string PLUGINS_DIRECTORY=@"Plugins";
		public const string PLUGINS_CLASSNAME=@"Engine";

		public const string TIPS_FILE=@"davetips.xml";
		public const string ROTATE_FILE = "rotate.txt";
		public const int MAX_NAILS_UNREGISTERED = 50;
		public const float WATERMARK_CHANCE_UNREGISTERED = 0.3f;

		public const string ARGS_THUMBNAILS = "thumbnails";
		public const string ARGS_WEBGALLERY = "gallery";
		public const string ARGS_AUTOSTART = "autostart";

		public const int FTP_TIMEOUT_SECONDS = 15;

		public enum ProcessType:byte {Thumbnails=0,WebGallery=1}

		/// <summary>
		/// Gives a default profile with a 150×113 thumbnail target and a 640×480 gallery size, so
		/// CurrentProfile is non-null before any profile file is read.
		/// </summary>
		static Globals()
		{
			_CurrentProfile = new Profile();
			_CurrentProfile.TargetSize = new Size(150,113);
			_CurrentProfile.GallerySize = new Size(640,480);
		}

		#region Threads

		public static Thread _RenderThread=null;
		public static Thread _HtmlThread=null;
		public static Thread _UploadThread=null;

		#endregion

		#region Profile

		protected static Profile _CurrentProfile;
		public static Profile CurrentProfile
		{
			get {return _CurrentProfile;}
			set {_CurrentProfile = value;}
		}

		protected static string _CurrentProfileName = PROFILE_DEFAULT;
		public static string CurrentProfileName
		{
			get {return _CurrentProfileName;}
			set {_CurrentProfileName = value;}
		}

		/// <summary>
		/// Starts at Thumbnails, the enum's zero value, until something sets it.
		/// </summary>
		protected static Globals.ProcessType _ProcessType;
		public static Globals.ProcessType CurrentProcessType
		{
			get {return _ProcessType;}
			set {_ProcessType=value;}
		}

		/// <summary>
		/// LoadDefaultProfile looks here for default.mtp.
		/// </summary>
		public readonly static string PROFILE_DIRECTORY = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)+@"\quaveria Thumbnailer Profiles";
		public readonly static string GLOBAL_PROFILE_DIRECTORY = AppDomain.CurrentDomain.BaseDirectory+@"\Profiles";

		#endregion

		#region Renderer

		protected static Renderer _Renderer;
		public static Renderer Renderer
		{
			get {return _Renderer;}
			set {_Renderer = value;}
		}

		#endregion

		#region Events

		/// <summary>
		/// The characters InvalidFileChars rejects in a file name.
		/// </summary>
		public static char[] InvalidFilenameChars = new char[] { '/', '\\', '*', '"', ':', '<', '>', '|', '?' };

		#endregion

		#region Thread Safe Stuff

		protected static object _Working=false;
		// Set replaces the boxed _Working, so both sides lock this one object instead
		private static readonly object _WorkingLock=new object();
		public static bool Working
		{
			get 
			{
				bool result;
				lock (_WorkingLock) {result=(bool)_Working;}
				return result;
			}
			set 
				 
			{ lock (_WorkingLock) {_Working=value;}}
		}

		#endregion

		#region Thumbnail Options

		public static string[] ImgWildcards = new string[] {"*.jpg","*.jpeg","*.jfif","*.bmp","*.png","*.gif","*.tif"};

		#endregion

		#region Tips

		/// <summary>
		/// Holds boxed Tip values; LoadTips fills it and NextTip picks from it.
		/// </summary>
		public static ArrayList _Tips=new ArrayList();

		protected static Tip _CurrentTip;
		public static Tip CurrentTip
		{
			get {return _CurrentTip;}
			set {_CurrentTip = value;}
		}

		#endregion

		#region Unlicenced

		/// <summary>
		/// Starts false, so InitialiseRenderer passes the unlicensed bitmap until this is set.
		/// </summary>
		protected static object _Licensed=false;
		public static bool Licenced
		{
			get 
			{
				bool result;
				lock (_Licensed) {result=(bool)_Licensed;}
				return result;
			}
			set {lock (_Licensed) {_Licensed=value;}}
		}

		#endregion
	}

	#endregion
}
