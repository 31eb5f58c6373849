/*
 * Pairs an image file with the orientation to apply to it. Renderer.Render makes one for each file
 * that matches the image wildcards, and GenerateThumbNail reads the file and passes Orientation on
 * to ExifRotate.RotateFromExifData.
 */
using System.IO;

namespace quaveria.zenbeLia
{
    class FileProcessInfo
    {
        private FileInfo _SourceFile;
        private ExifRotate.ExifOrientation _Orientation;
        private bool _Rotate;

        /// <summary>
        /// Render uses this when the source folder's rotation file has an entry for the lowercased
        /// file name, so the orientation is explicit and rotation is flagged.
        /// </summary>
        public FileProcessInfo(FileInfo sourceFile, ExifRotate.ExifOrientation orientation)
        {
            this._SourceFile = sourceFile;
            this._Orientation = orientation;
            this._Rotate = true;
        }

        /// <summary>
        /// With no rotation entry, the orientation falls back to Straight and rotation is off.
        /// </summary>
        public FileProcessInfo(FileInfo sourceFile)
        {
            this._SourceFile = sourceFile;
            this._Orientation = ExifRotate.ExifOrientation.Straight;
            this._Rotate = false;

        }

        public FileInfo SourceFile
        {
            get
            {
                return this._SourceFile;
            }
            set
            {
                this._SourceFile = value;
            }
        }

        public ExifRotate.ExifOrientation Orientation
        {
            get
            {
                return this._Orientation;
            }
            set
            {
                this._Orientation = value;
            }
        }

        public bool ShouldRotate
        {
            get
            {
                return this._Rotate;
            }
            set
            {
                this._Rotate = value;
            }
        }
    }
}
