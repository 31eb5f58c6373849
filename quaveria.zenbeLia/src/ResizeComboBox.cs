using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace quaveria.zenbeLia
{
    /// <summary>
    /// Combo box listing the available resize methods.
    /// </summary>
    public class ResizeComboBox : System.Windows.Forms.ComboBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ResizeComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The first item, bicubic, is selected by default.
            base.Items.Add(new ResizeComboBoxItem("Bicubic (sharper)", InterpolationMode.HighQualityBicubic));
            base.Items.Add(new ResizeComboBoxItem("Bilinear (smoother)", InterpolationMode.HighQualityBilinear));
            base.Items.Add(new ResizeComboBoxItem("Neighbour (low quality)", InterpolationMode.NearestNeighbor));
            this.SelectedIndex = 0;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // ResizeComboBox
            //
        }
        #endregion

        [DoNotObfuscate()]
        [Serializable()]
        public class ResizeComboBoxItem : ICloneable
        {
            string _Title;
            InterpolationMode _Mode;

            public override string ToString()
            {
                return this._Title;
            }

            /// <summary>
            /// Compares by interpolation mode only; null or a non-item is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                ResizeComboBoxItem item = obj as ResizeComboBoxItem;

                return (item != null && item.Mode == this.Mode);
            }

            /// <summary>
            /// Hashes the interpolation mode, which Equals compares.
            /// </summary>
            public override int GetHashCode()
            {
                return this._Mode.GetHashCode();
            }

            public InterpolationMode Mode
            {
                get
                {
                    return _Mode;
                }
            }

            public ResizeComboBoxItem(string Title, InterpolationMode Mode)
            {
                this._Title = Title;
                this._Mode = Mode;
            }


            #region ICloneable Members

            public object Clone()
            {
                return (new ResizeComboBoxItem(this._Title, this._Mode));
            }

            #endregion
        }
    }
}
