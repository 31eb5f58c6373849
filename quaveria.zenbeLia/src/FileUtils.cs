/*
 * Picks the output path for a resized image from the current profile's naming settings.
 * TargetFilename builds a candidate name with the prefix, suffix, numeric or copy-source rules and
 * joins it to the target directory and the optional subdirectory. It then retries with a growing
 * five-digit counter until it finds a free name or overwriting is allowed. The counter starts at
 * -1, which means no number, so the first candidate is usually unnumbered.
 */
using System;
using System.Text;
using System.IO;

namespace quaveria.zenbeLia
{
    class FileUtils
    {
        public FileUtils()
        { }

        /// <summary>
        /// Returns the name of a output file given the users output settings.
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="targetDirectory"></param>
        /// <param name="subDirectory"></param>
        /// <returns></returns>
        internal static FileInfo TargetFilename(FileInfo sourceFile, DirectoryInfo targetDirectory, string subDirectory, bool galleryImage)
        {

            string newName = null;

            // Increment is used for the Numeric type
            int increment = -1;

            bool breakLoop = false;

            // Numeric naming never overwrites, so a rerun keeps counting upward past existing
            // files instead of replacing them.
            bool overwrite = Globals.CurrentProfile.Overwrite && !(Globals.CurrentProfile.FileNameType.RenamingType == RenamingType.Numeric);
            RenamingType renaming = Globals.CurrentProfile.FileNameType.RenamingType;
            // Gallery images always keep the source name, whatever the profile says.
            if(galleryImage)
            {
                renaming = RenamingType.CopySource;
            }

            FileInfo targetFilename = null;

            // Each pass rebuilds the name from increment. A clash without overwrite raises
            // increment and tries again, so the loop ends only at a free name or at an existing
            // one that may be overwritten.
            while(!breakLoop)
            {
                StringBuilder sb = new StringBuilder();

                switch(renaming)
                {

                    case RenamingType.Prefix:
                        newName = FilenamePrefix(sourceFile, increment);
                        break;

                    case RenamingType.Suffix:
                        newName = FilenameSuffix(sourceFile, increment);
                        break;

                    case RenamingType.Numeric:
                        // Numeric names are always numbered, so the counter starts at 0: 00000,
                        // then 00001 and so on, each followed by the profile extension.
                        if (increment == -1) 
                        { 
                            increment++; 
                        }
                        sb.Append(String.Format("{0:00000}", increment));
                        sb.Append(Globals.CurrentProfile.SaveFormat.FileType.FileExtention);
                        newName = sb.ToString();
                        break;

                    case RenamingType.CopySource:
                        sb.Append(Path.GetFileNameWithoutExtension(sourceFile.Name));
                        // If the extension is .jpg, photo.jpg first becomes photo.jpg, then
                        // photo_00000.jpg and photo_00001.jpg on later clashes.
                        if (increment > -1) { sb.Append("_" + String.Format("{0:00000}", increment)); }
                        sb.Append(Globals.CurrentProfile.SaveFormat.FileType.FileExtention);
                        newName = sb.ToString();
                        break;
                }

                StringBuilder fileNameBuilder = new StringBuilder(targetDirectory.FullName);
                // Adds a backslash only when the directory path does not already end in one, so
                // roots such as C:\ do not get a doubled separator.
                if(targetDirectory.FullName.Substring(targetDirectory.FullName.Length-1,1) != "\\")
                {
                    fileNameBuilder.Append("\\");
                }
                if (subDirectory != null)
                {
                    fileNameBuilder.Append(subDirectory);
                    fileNameBuilder.Append("\\");
                }
                fileNameBuilder.Append(newName);

                targetFilename = new FileInfo(fileNameBuilder.ToString());

                if (targetFilename.Exists)
                {
                    if (overwrite) { breakLoop = true; }
                    else { increment++; }
                }
                else
                {
                    breakLoop = true;
                }
            }

            return targetFilename;
        }

        private static string FilenamePrefix(FileInfo fi, int increment)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Globals.CurrentProfile.FileNameType.Prefix);
            string fileName = Path.GetFileNameWithoutExtension(fi.Name);
            if (increment > -1)
            {
                // The counter follows the name with no separator, so prefix p and source img give
                // pimg, then pimg00000.
                sb.Append(fileName + String.Format("{0:00000}", increment));
            }
            else
            {
                sb.Append(fileName);
            }
            sb.Append(Globals.CurrentProfile.SaveFormat.FileType.FileExtention);

            return sb.ToString();
        }

        private static string FilenameSuffix(FileInfo fi, int increment)
        {
            StringBuilder sb = new StringBuilder();
            string fileName = Path.GetFileNameWithoutExtension(fi.Name);

            if (increment > -1)
            {
                // Here the counter sits before the suffix, so source img, counter 3 and suffix _s
                // give img00003_s.
                sb.Append(fileName + String.Format("{0:00000}", increment));            
            }
            else
            {
                sb.Append(fileName);
            }

            sb.Append(Globals.CurrentProfile.FileNameType.Suffix);            
            sb.Append(Globals.CurrentProfile.SaveFormat.FileType.FileExtention);

            return sb.ToString();
        }

        private static string RemoveExtension(FileInfo fi)
        {
            // Cuts at the last dot only, so a.b.jpg gives a.b, and a name without a dot is
            // returned whole.
            int LastDotOfFileExtension = fi.Name.LastIndexOf('.');

            if (LastDotOfFileExtension == -1)
            {
                // No file extension:
                return fi.Name;
            }
            return fi.Name.Substring(0, LastDotOfFileExtension);
        }
    }
}
