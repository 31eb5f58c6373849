/*
 * Records the output files and pixel sizes that a render produced for one source image.
 * Renderer.Render creates one per processed image, sets IsPartOfGallery when the process type is
 * WebGallery, and adds it to LastRenderData. GenerateThumbNail fills in the thumbnail file and
 * size on its first pass and the gallery file and size on its gallery pass. Equality and hashing
 * use only the source file's full path, so two items for the same source collide in hashed
 * collections.
 */
using System;
using System.IO;
using System.Drawing;

namespace quaveria.zenbeLia
{
    /// <summary>
    /// Information about a rendered image.
    /// </summary>
    public class RenderItemInfo
    {
        

        protected FileInfo _SourceFileInfo;
        /// <summary>
        /// These stay null until a file of that kind is written. For example, the gallery file is
        /// never set in preview mode or outside a web gallery, because the gallery pass does not
        /// run there.
        /// </summary>
        protected FileInfo _GalleryFileInfo = null;
        protected FileInfo _ThumbFileInfo = null;
        
        /// <summary>
        /// Empty until set. The thumbnail pass sets it to the size of the source image after
        /// rotation, and a gallery pass, when one runs, overwrites it with the size of the gallery
        /// image it wrote.
        /// </summary>
        protected Size _GallerySize = Size.Empty;
        protected Size _ThumbSize = Size.Empty;
        
        protected bool _PartOfGallery = false;

        public RenderItemInfo(FileInfo sourceFile)
        {
            this._SourceFileInfo = sourceFile;
        }


        public FileInfo SourceFileInfo
        {
            get
            {
                return this._SourceFileInfo;
            }
        }

        public FileInfo GalleryFileInfo
        {
            get
            {
                return this._GalleryFileInfo;
            }
            set
            {
                this._GalleryFileInfo = value;
            }
        }

        public FileInfo ThumbFileInfo
        {
            get
            {
                return this._ThumbFileInfo;
            }
            set
            {
                this._ThumbFileInfo = value;
            }
        }

        public Size GallerySize
        {
            get
            {
                return this._GallerySize;
            }
            set
            {
                this._GallerySize = value;
            }
        }

        public Size ThumbSize
        {
            get
            {
                return this._ThumbSize;
            }
            set
            {
                this._ThumbSize = value;
            }
        }

        public bool IsPartOfGallery
        {
            get
            {
                return this._PartOfGallery;
            }
            set
            {
                this._PartOfGallery = value;
            }
        }


        #region Equality methods

        /// <summary>
        /// Equality compares only the source files' full paths, and the exact type must match, so
        /// subclasses never compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj.GetType() == typeof(RenderItemInfo))
                {
                    RenderItemInfo other = (RenderItemInfo)obj;

                    // Both items need a non-null source file here, and the constructor does not
                    // check its argument.
                    return this._SourceFileInfo.FullName == other._SourceFileInfo.FullName;
                }
            }

            return false;
        }

        /// <summary>
        /// Hashes the source file's full path, which Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return this._SourceFileInfo.FullName.GetHashCode();
        }

        #endregion

    }
}
