#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using quaveria;
using md2Plugin_Interface;

#endregion

namespace quaveria.zenbeLia
{
    /// <summary>
    /// Summary description for frmEffects.
    /// </summary>
    [DoNotObfuscate]
    class frmEffects : DoubleBufferForm 
    {
        #region GUI

        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.StatusBar status;
        private System.Windows.Forms.StatusBarPanel sbp;
        private quaveria.Dranefen.BalloonTip.BalloonToolTip balloonToolTip;
        private System.Windows.Forms.ImageList il;
        private System.Windows.Forms.Panel pnlConfig;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Button cmdSavePluginSettings;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdCancel;
        private System.ComponentModel.IContainer components;


        #endregion

        #region Class Level
        /// <summary>
        /// Holds completed process node info before we attempt to match it to a
        /// matching record in the edit profile.
        /// </summary>
        private ArrayList _NodeArray;

        /// <summary>
        /// Holds node map coordinates
        /// </summary>
        private string NodeMap = null;

        /// <summary>
        /// Holds the previous node for reversal operations
        /// </summary>
        private TreeNode _PrevSelected = null;

        /// <summary>
        /// Inhibits processing until the form loads
        /// </summary>
        private bool bLoaded = false;
        private bool bFirstActivation = false;
        #endregion

        #region Plugin-Related
        /// <summary>
        /// Currently selected plugin object. Contains name of plugin and default parameters
        /// </summary>
        ITNPlugin _CurrentPlugin = null;

        /// <summary>
        /// Holds UI object for the current plugin
        /// </summary>
        UserControl _CurrentConfig = null;

        /// <summary>
        /// Path of plugin folder used in moving operations
        /// </summary>
        protected string _PluginPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + Globals.PLUGINS_DIRECTORY;

        /// <summary>
        /// Profile being edited
        /// </summary>
        Profile _EditProfile = null;

        /// <summary>
        /// Indicates whether the ok button was used to indicate we should save the 
        /// plugin and the overhead file.
        /// </summary>
        bool _GlobalSave = false;

        #endregion


        #region class methods

        /// <summary>
        /// Form Constructor
        /// </summary>
        /// <param name="editProfile">
        /// Profile to use for filenaming and parameters and effects chain
        /// </param>
        public frmEffects(Profile editProfile)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The profile is held by reference. Apply and Close and save replace its EffectsChain
            // directly.
            _EditProfile    = editProfile;
            this._NodeArray = new ArrayList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose, not from a finaliser.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEffects));
            this.tv = new System.Windows.Forms.TreeView();
            this.il = new System.Windows.Forms.ImageList(this.components);
            this.status = new System.Windows.Forms.StatusBar();
            this.sbp = new System.Windows.Forms.StatusBarPanel();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.cmdSavePluginSettings = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.balloonToolTip = new quaveria.Dranefen.BalloonTip.BalloonToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sbp)).BeginInit();
            this.SuspendLayout();
            // 
            // tv
            // 
            this.tv.AllowDrop = true;
            this.tv.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tv.Dock = System.Windows.Forms.DockStyle.Left;
            this.tv.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tv.FullRowSelect = true;
            this.tv.HideSelection = false;
            this.tv.ImageList = this.il;
            this.tv.Location = new System.Drawing.Point(0, 0);
            this.tv.Name = "tv";
            this.tv.ShowLines = false;
            this.tv.ShowPlusMinus = false;
            this.tv.Size = new System.Drawing.Size(200, 408);
            this.tv.TabIndex = 0;
            this.balloonToolTip.SetToolTip(this.tv, "Drag and drop the effects plugins to change the order that they are applied to th" +
                "e thumbnails. Plugins at the top are applied first.");
            this.tv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tv_MouseDown);
            this.tv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tv_MouseUp);
            this.tv.DragOver += new System.Windows.Forms.DragEventHandler(this.tv_DragOver);
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
            this.tv.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeSelect);
            this.tv.DragEnter += new System.Windows.Forms.DragEventHandler(this.tv_DragEnter);
            this.tv.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tv_ItemDrag);
            this.tv.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv_DragDrop);
            // 
            // il
            // 
            this.il.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.il.ImageSize = new System.Drawing.Size(36, 35);
            this.il.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il.ImageStream")));
            this.il.TransparentColor = System.Drawing.Color.White;
            // 
            // status
            // 
            this.status.Location = new System.Drawing.Point(0, 408);
            this.status.Name = "status";
            this.status.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbp});
            this.status.ShowPanels = true;
            this.status.Size = new System.Drawing.Size(594, 24);
            this.status.TabIndex = 1;
            // 
            // sbp
            // 
            this.sbp.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbp.Width = 578;
            // 
            // pnlConfig
            // 
            this.pnlConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlConfig.AutoScroll = true;
            this.pnlConfig.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlConfig.Location = new System.Drawing.Point(208, 8);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(376, 352);
            this.pnlConfig.TabIndex = 2;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkEnabled.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chkEnabled.Location = new System.Drawing.Point(208, 376);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(120, 24);
            this.chkEnabled.TabIndex = 3;
            this.chkEnabled.Text = "&Enable this plugin";
            this.balloonToolTip.SetToolTip(this.chkEnabled, "A plugin must be enabled to process the image");
            this.chkEnabled.Visible = false;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // cmdSavePluginSettings
            // 
            this.cmdSavePluginSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSavePluginSettings.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdSavePluginSettings.Location = new System.Drawing.Point(328, 376);
            this.cmdSavePluginSettings.Name = "cmdSavePluginSettings";
            this.cmdSavePluginSettings.Size = new System.Drawing.Size(64, 23);
            this.cmdSavePluginSettings.TabIndex = 4;
            this.cmdSavePluginSettings.Text = "&Apply";
            this.balloonToolTip.SetToolTip(this.cmdSavePluginSettings, "Saves the settings for this plugin");
            this.cmdSavePluginSettings.Visible = false;
            this.cmdSavePluginSettings.Click += new System.EventHandler(this.cmdSavePluginSettings_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdClose.Location = new System.Drawing.Point(472, 376);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(112, 24);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close and save";
            this.balloonToolTip.SetToolTip(this.cmdClose, "Saves settings for the current plugin and exits this dialogue");
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(400, 376);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Ca&ncel";
            this.balloonToolTip.SetToolTip(this.cmdCancel, "Exits this dialogue without saving");
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmEffects
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(594, 432);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSavePluginSettings);
            this.Controls.Add(this.chkEnabled);
            this.Controls.Add(this.pnlConfig);
            this.Controls.Add(this.tv);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmEffects";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Effects Chain";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEffects_Closing);
            this.Load += new System.EventHandler(this.frmEffects_Load);
            this.Activated += new System.EventHandler(this.frmEffects_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.sbp)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Enumerate available plugins on disk, creating node structures for each and 
        /// inserting them into a tree in the exact order that they are applied to the 
        /// image. This requires matching what files that are on disk with what is in the 
        /// edit profile, and placing the existing plugins into position. 
        /// </summary>
        private void UpdatePluginsFromDisk()
        {
            sbp.Text    = "Finding plugins...";  // Indicates what we are doing on status bar
            // bLoaded stays false until the first Activated event. This stops SelectionActions
            // from loading a config while the tree is being filled.
            bLoaded     = false;                // Inhibit processing until the form loads

            // Create working copies of the plugin and this profile's effect chain
            ArrayList epl       = _EditProfile.EffectsChain;
            // The clone is consumed while the tree is built. epl stays whole so plugins can still
            // be looked up in the profile's saved chain. Removing items from the clone never
            // changes _EditProfile.EffectsChain.
            ArrayList tmpEpl    = (ArrayList) _EditProfile.EffectsChain.Clone();

            try
            {
                // Enumerate directory contents for assemblies
                DirectoryInfo plugins = new DirectoryInfo(_PluginPath);
                // Creating a missing folder lets GetFiles return an empty list instead of
                // throwing, so the tree simply starts empty.
                if (plugins.Exists==false) plugins.Create();

                // This is a list of all the plugins that exist on disk mapped to what happens to
                // be in the profile, so they will need to be mapped into a list with active plugins
                // up top and non-active plugins arranged systematically below the others
                foreach(FileInfo dll in plugins.GetFiles("*.dll"))
                {
                    // Create an object and populate it with default plugin info
                    EffectObject nep        = new EffectObject();
                    nep.EffectAssembly      = dll.Name;
                    nep.Pending             = false;
                    nep.Enabled             = false;
                    // By convention the engine class is named after the file: "Blur.dll" is loaded
                    // as type "Blur.Engine". An assembly without a type of that name fails to load
                    // and is skipped by the catch below.
                    nep.EffectClassName     = Path.GetFileNameWithoutExtension(dll.FullName) + ".Engine";

                    // Retrieve a handle to the plugin's main engine class
                    ITNPlugin tmpPlugin     = null;

                    // A failure to load, cast or query any one file only drops that file. The
                    // other DLLs are still listed.
                    try
                    {
                        // Load the plugin object instance into our local formats
                        tmpPlugin               = (ITNPlugin) AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(_PluginPath + "\\" + 
                                                    nep.EffectAssembly, nep.EffectClassName);

                        // We got the instance, get the plugin config from it
                        nep.VersionInfo         = tmpPlugin.GetVersion();

                        // Determine the index of this plugin in the edit profile
                        int p                   = epl.IndexOf(nep);

                        // We got one, copy it into temp, we must copy parameters and save state
                        if (p > -1)
                        {
                            // A plugin already in the profile keeps its saved parameters and
                            // enabled state. Only plugins new to this profile get the defaults
                            // from GetParameters.
                            EffectObject saved  = (EffectObject) epl[p];
                            nep.Parameters      = saved.Parameters;
                            nep.Enabled         = saved.Enabled;
                        }
                        else
                        {
                            // We didn't find one in the list, first run with this assembly
                            // so create a fresh set of parameters
                            nep.Parameters      = tmpPlugin.GetParameters();
                        }

                        // create the node for inserting later
                        int imgIndex            = (nep.Enabled ? 1 : 0);
                        // The third VersionInfo entry is the node caption, cut to 42 characters so
                        // it fits the 200-pixel tree.
                        string nodeText         = Functions.Left(nep.VersionInfo[2], 42, true);
                        TreeNode epTemp         = new TreeNode(nodeText,imgIndex,
                                                    imgIndex);
                        epTemp.Tag              = nep;
                        _NodeArray.Add(epTemp);
                    }
                    catch
                    {
                        // Skip assemblies that are not usable plugins
                    }
                }
            }
            catch (Exception ex)
            {
                // Problem with directory functions
                System.Windows.Forms.MessageBox.Show(
                    "I had difficulty loading the effects plugins.\r\n\r\nAdditional Information: " + ex.Message, 
                    "Plugins Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // If enumeration fails, the tree is left empty and bLoaded stays false.
                sbp.Text    = "Could not enumerate plugins.";
                Cursor.Current  = Cursors.Default;
                return;
            }

            // OK, we made it this far, we have a list of plugins available on disk, now we have to
            // match those plugins up with the existing copy of the plugin in the array and adhere
            // to the order of the tmp array, then add the plugins yet-to-be-activated in an alpha sort
            // order.
            tv.BeginUpdate();
            // Each pass either places the node matching tmpEpl[0] or discards that entry, so the
            // loop always ends. Nodes are placed in the profile's chain order, which is the order
            // the effects run.
            while (tmpEpl.Count > 0)
            {
                bool found = false;
                // Once a match is removed, tmpEpl[0] becomes the next chain entry. The scan goes
                // on looking for it, and the Count guard stops it when the chain runs out.
                for (int i=0; i<_NodeArray.Count && tmpEpl.Count > 0; i++)
                {
                    // Get this plugin in the array
                    TreeNode t  = (TreeNode) _NodeArray[i];
                    EffectObject eo = (EffectObject)t.Tag;
                    if (eo.Equals(tmpEpl[0]))
                    {
                        // Add this plugin to the tree
                        tv.Nodes.Add(t);
                        _NodeArray.Remove(t);
                        tmpEpl.RemoveAt(0);
                        found = true;
                    }
                }
                // Drop chain entries whose plugin is not available on disk
                if (!found) tmpEpl.RemoveAt(0);
            }
            // Add the reminder to the end of the list.
            while (_NodeArray.Count > 0)
            {
                // Plugins not in the chain are appended in the order GetFiles returned them, after
                // all chained plugins.
                TreeNode t = (TreeNode) _NodeArray[0];
                tv.Nodes.Add(t);
                _NodeArray.Remove(t);
            }
            // BeginUpdate and EndUpdate bracket the adds so the tree repaints once rather than
            // once per node.
            tv.EndUpdate();
            sbp.Text    = "Ready";
            Cursor.Current  = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Begin a drag and drop movement, this event occurs when the source drags off a node.
        /// Set allowed drop types to copy and have our drop target point at our control, then
        /// perform drag/drop on the event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drag offers only Copy, so DragEnter must also report Copy or Windows refuses the
            // drop.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Drag and drop event handler, another stage in the drag and drop loop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_DragEnter(object sender, DragEventArgs e)
        {
            // Without setting Effect, the drop target stays "None" and DragDrop never fires.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Select a node when it's clicked on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode nodeSelected = tv.GetNodeAt(e.X, e.Y);
            // Selecting on mouse down makes the node under the cursor the selected one before a
            // drag starts. That runs the unsaved-changes check in tv_BeforeSelect.
            if (nodeSelected != null) tv.SelectedNode = nodeSelected;
        }

        /// <summary>
        /// Drop and reposition on a drag and drop operation. By the time this is called, the drag 
        /// and drop loop is almost complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_DragDrop(object sender, DragEventArgs e)
        {
            // retrieve the information that was encoded into the node's object to reposition it.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) && NodeMap != "")
            {
                // Get the target node
                TreeNode target         = (TreeNode)(e.Data.GetData("System.Windows.Forms.TreeNode"));

                // Hold our maps
                string[] nodes          = NodeMap.Split('|');

                // Traverse the maps and get a pointer to the droptarget node
                TreeNodeCollection pos  = tv.Nodes;
                // Every element but the last selects a child collection. "0|2|1" walks to
                // tv.Nodes[0].Nodes[2].Nodes and inserts at index 1.
                for (int i=0; i<nodes.Length-1; i++)
                {
                    pos                 = pos[int.Parse(nodes[i])].Nodes;
                }

                // Having done that, insert it at the drop target location
                if (pos != null) 
                {
                    // A clone is inserted first and the original removed afterwards, so the node
                    // is present in the tree throughout. The Tag is carried over by
                    // TreeNode.Clone.
                    pos.Insert(int.Parse(nodes[nodes.Length-1]), (TreeNode) target.Clone());
                    // Selecting the inserted copy raises BeforeSelect and AfterSelect for it,
                    // which loads its configuration.
                    tv.SelectedNode     = pos[int.Parse(nodes[nodes.Length-1])];
                    target.Remove();
                }
                
            }
        }

        /// <summary>
        /// Inhibit changes before a check on it is done
        /// </summary>
        private void tv_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // If there is no previous selected node or the tree control contains only one node
            if (_PrevSelected == null || tv.Nodes.Count < 2) return;

            // Retrieve the pending flag of the previous node
            EffectObject eo = (EffectObject)_PrevSelected.Tag;
            // Pending marks settings edited but not applied. If the user answers No, the selection
            // stays on the previous node and its edits are kept.
            if (eo.Pending == true) 
            {
                DialogResult dr = MessageBox.Show("Changes to this effects settings have not been" +
                    " saved.\r\n\r\nAre you sure you wish to continue and abandon these changes?",
                    "Changes not applied", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.No) e.Cancel = true;
            }
        }

        /// <summary>
        /// Open event, this serves as the OneShot Form_Load event.
        /// </summary>
        private void frmEffects_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the form regains focus. The flag limits this block to the
            // first activation, which happens after Load has filled the tree.
            if (this.bFirstActivation == false)
            {
                // bLoaded is turned on here, not in Load, so SelectionActions only builds plugin
                // UI once the form is visible.
                this.bLoaded            = true;
                this.bFirstActivation   = true;
                if (tv.Nodes.Count > 0 && tv.Nodes[0] != null) 
                    SelectionActions(tv.Nodes[0]);
            }
        }

        /// <summary>
        /// Setup select/update action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_MouseUp(object sender, MouseEventArgs e)
        {
            // AfterSelect does not fire when the already-selected node is selected again. Clearing
            // and restoring the selection forces it for the first node.
            if (tv.SelectedNode != null && tv.SelectedNode == tv.Nodes[0]) 
            {
                tv.SelectedNode = null;
                tv.SelectedNode = tv.Nodes[0];
            }
        }

        /// <summary>
        /// Clear the pending save state of this node
        /// </summary>
        /// <param name="tn"></param>
        private void SetNotPending(TreeNode tn)
        {
            // Dropping is re-enabled and the caption colour is reset whenever a node leaves the
            // pending state.
            tv.AllowDrop            = true;
            tn.ForeColor            = Color.Black;
            EffectObject eo         = (EffectObject)tn.Tag;
            eo.Pending              = false;
        }

        /// <summary>
        /// User clicked on an effects plugin item, fire up the config screen for it. Because this depends
        /// on the loaded flag, this method must not execute unless it is called from Activate or it is after the
        /// form has loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode epTemp         = e.Node;       // Node that was selected

            // If this node is not the one already shown, attempt to open a configuration
            if (epTemp != _PrevSelected && epTemp != null)
            {
                SelectionActions(epTemp);
            }
        }

        /// <summary>
        /// Perform actions of selecting a node. Necessary for activation event to avoid launching
        /// twice
        /// </summary>
        private void SelectionActions(TreeNode nd)
        {
            Cursor.Current   = Cursors.WaitCursor;
            sbp.Text         = "Loading plugin configuration";
            // Moving away from a node always clears its pending flag. Unapplied edits are
            // abandoned once tv_BeforeSelect has allowed the change.
            if (_PrevSelected != null)
                SetNotPending(_PrevSelected);

            // Execute more if plugins are loaded
            if (this.bLoaded)
            {
                // Inhibit selany further activity until this changed is handled
                bool wasLoaded      = bLoaded;
                bLoaded             = false;

                // Get the EffectObject being referenced
                EffectObject eo     = (EffectObject) nd.Tag;
                _PrevSelected       = nd;

                // Restore inhibit flag
                bLoaded             = wasLoaded;

                // Wipe out the plugin config panel
                if (_CurrentConfig != null)
                {
                    // The config control is taken off the panel before it is disposed, and the
                    // plugin reference is cleared with it so the two never refer to different
                    // plugins.
                    pnlConfig.Controls.Remove(_CurrentConfig);
                    _CurrentPlugin  = null;
                    _CurrentConfig.Dispose();
                    _CurrentConfig  = null;
                }

                // Load the plugin object instance into our local format
                _CurrentPlugin          = (ITNPlugin) AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(_PluginPath + "\\" + 
                                            eo.EffectAssembly, eo.EffectClassName);

                // reinitialize the parameters to revert DirectCast transformations
                ArrayList al            = _EditProfile.EffectsChain;
                // Parameters are reloaded from the profile's saved chain, so edits that were never
                // applied are discarded. A plugin not in the chain keeps the parameters already in
                // its node.
                int p                   = al.IndexOf(eo);

                // We got one, copy it into temp
                if (p > -1)
                {
                    EffectObject saved  = (EffectObject) al[p];
                    eo.Parameters       = saved.Parameters;
                    eo.Enabled          = saved.Enabled;
                    _CurrentPlugin.SetParameters(eo.Parameters);
                }

                // We got the plugin, get its GUI config obj and place it on the panel
                _CurrentConfig          = _CurrentPlugin.GetConfigControl();
                pnlConfig.Controls.Add(_CurrentConfig);
                if (_CurrentConfig != null) _CurrentConfig.Show();

                // Set the enable flag based on the Effects object and check config to see if we should show
                // the enable and apply buttons
                chkEnabled.Checked      = eo.Enabled;
                // Enable and Apply are only shown when the plugin supplied a config control.
                chkEnabled.Visible      = (_CurrentConfig != null);
                cmdSavePluginSettings.Visible = chkEnabled.Visible;
                sbp.Text                = "Selected: " + nd.Text;
            }
            Cursor.Current   = Cursors.Default;
        }

        /// <summary>
        /// Intercept drag-drop action and draw a line to indicate insertion point on mouse over. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tv_DragOver(object sender, DragEventArgs e)
        {
            // Determine what node to place the dragged node
            TreeNode targetNode = tv.GetNodeAt(tv.PointToClient(Cursor.Position));
            // draggedNode is null when the data is not a TreeNode. The comparisons below then
            // treat every node as a valid target.
            TreeNode draggedNode= (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");

            if (targetNode != null)
            {
                // Hovering over the dragged node itself shows nothing, except when it is the last
                // child of its parent. There, an outdent position is still allowed.
                if ((targetNode != draggedNode) ||
                    (targetNode.Parent != null && targetNode.Index == targetNode.Parent.Nodes.Count-1))
                {
                    // Display a line indicating where the item will be inserted. 
                    // Determine on which half of the node the mouse is.
                    int relativeDropPosition = tv.PointToClient(Cursor.Position).Y - targetNode.Bounds.Top;

                    // Indicate where has to been droped
                    int halfNodeLength  = tv.ImageList.Images[targetNode.ImageIndex].Size.Width + 8;

                    // Calculate position where a line should be shown
                    Graphics g          = tv.CreateGraphics();
                    if (relativeDropPosition < (targetNode.Bounds.Height / 2)) 
                    {
                        // Avoid infinite recursion by calculating a bias of the current 
                        // dragged node and the current drop target
                        for (TreeNode n = targetNode; n.Parent != null; n = n.Parent) 
                        {
                            // A node may not be dropped into its own subtree. Clearing NodeMap
                            // makes tv_DragDrop ignore the drop.
                            if (n.Parent == draggedNode) { NodeMap = ""; return; }
                        }
                        // Draw a line to to indicate insertion position
                        TreeNode t          = targetNode;
                        // The path is built from the target up to the root. A second-level node at
                        // index 3 under root node 1 gives "1|3".
                        string loc          = targetNode.Index.ToString();
                        while (t.Parent != null)
                        {
                            t               = t.Parent;
                            loc             = t.Index + "|" + loc;
                        }
                        // Redrawing only when the position changes avoids flicker. Refresh erases
                        // the previous marker before the new one is drawn.
                        if (this.NodeMap == loc) return;
                        else this.NodeMap   = loc;
                        this.Refresh();
                        int x               = targetNode.Bounds.Left-halfNodeLength;
                        int xMax            = tv.Width-4;
                        Point[] leftArrow   = new Point[] {new Point(x,targetNode.Bounds.Top - 4),
                                                          new Point(x,targetNode.Bounds.Top + 4),
                                                          new Point(x+4,targetNode.Bounds.Y), 
                                                          new Point(x+4,targetNode.Bounds.Top - 1),
                                                          new Point(x,targetNode.Bounds.Top - 5)};
                        Point[] rightArrow  = new Point[] {new Point(xMax,targetNode.Bounds.Top - 4),
                                                          new Point(xMax,targetNode.Bounds.Top + 4),
                                                          new Point(xMax-4,targetNode.Bounds.Y), 
                                                          new Point(xMax-4,targetNode.Bounds.Top - 1),
                                                          new Point(xMax,targetNode.Bounds.Top - 5)};
                        // Two small arrowheads at the tree edges plus a 2-pixel line across mark
                        // the insertion row.
                        g.FillPolygon(Brushes.Black, leftArrow);
                        g.FillPolygon(Brushes.Black, rightArrow);
                        g.DrawLine(new Pen(Color.Black, 2), new Point(x, targetNode.Bounds.Top), new Point(xMax, targetNode.Bounds.Top));
                    }
                    else 
                    {
                        for (TreeNode n = targetNode; n.Parent != null; n = n.Parent) 
                        {
                            if (n.Parent == draggedNode) { NodeMap = ""; return; }
                        }
                        // Draw a line to to indicate insertion position
                        TreeNode mpBase     = null;
                        // For the last child, moving the cursor left of its indent chooses an
                        // ancestor level to insert after. Each further image width to the left
                        // climbs one more level.
                        if (targetNode.Parent != null && targetNode.Index == targetNode.Parent.Nodes.Count-1)
                        {
                            Point pt    = tv.PointToClient(Cursor.Position);
                            int posX    = pt.X;                        
                            if (posX < targetNode.Bounds.Left)
                            {
                                // We have a candidate for a node up top
                                mpBase  = targetNode.Parent;
                                while (posX <= mpBase.Bounds.Left-tv.ImageList.Images[mpBase.ImageIndex].Size.Width 
                                        && mpBase.Parent != null)
                                {
                                    mpBase  = mpBase.Parent;
                                }
                            }
                        }
                        // Track map
                        TreeNode t;
                        if (mpBase != null) t = mpBase; 
                        else t              = targetNode;

                        // Index+1 means insert after the chosen node, at the level found above.
                        string loc          = Convert.ToString(t.Index+1);
                        while (t.Parent != null)
                        {
                            t               = t.Parent;
                            loc             = string.Concat(t.Index, "|", loc);
                        }
                        if (this.NodeMap == loc) return;
                        else this.NodeMap   = loc;                        
                        this.Refresh();

                        int x;
                        // The marker starts at the chosen ancestor's indent, so its length shows
                        // the level the node will drop to.
                        if (mpBase != null) x = mpBase.Bounds.Left - (tv.ImageList.Images[mpBase.ImageIndex].Size.Width + 8);
                        else x              = targetNode.Bounds.Left-halfNodeLength;
                        int xMax            = tv.Width-4;

                        Point[] leftArrow   = new Point[] {new Point(x,targetNode.Bounds.Bottom-4), 
                                                          new Point(x,targetNode.Bounds.Bottom+4),
                                                          new Point(x+4,targetNode.Bounds.Bottom), 
                                                          new Point(x+4,targetNode.Bounds.Bottom-1),
                                                          new Point(x,targetNode.Bounds.Bottom-5)};
                        Point[] rightArrow  = new Point[] {new Point(xMax,targetNode.Bounds.Bottom-4), 
                                                          new Point(xMax,targetNode.Bounds.Bottom+4),
                                                          new Point(xMax-4,targetNode.Bounds.Bottom), 
                                                          new Point(xMax-4,targetNode.Bounds.Bottom-1),
                                                          new Point(xMax,targetNode.Bounds.Bottom-5)};
                        g.FillPolygon(Brushes.Black, leftArrow);
                        g.FillPolygon(Brushes.Black, rightArrow);
                        g.DrawLine(new Pen(Color.Black, 2), new Point(x, targetNode.Bounds.Bottom), 
                            new Point(xMax, targetNode.Bounds.Bottom));                         
                    }
                }
            }
        }

        /// <summary>
        /// Load form event handler, continuation only
        /// </summary>
        private void frmEffects_Load(object sender, System.EventArgs e)
        {
            // Fill the tree with the plugins found on disk
            UpdatePluginsFromDisk();
        }

        /// <summary>
        /// Enable or disable this plugin event, update settings coherence
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // This assumes a selected node. The checkbox is only visible after SelectionActions
            // has run for one.
            EffectObject eo         = (EffectObject) tv.SelectedNode.Tag;
            eo.Enabled              = chkEnabled.Checked;
            // Only the image is updated. The node is added to the profile chain on Apply or on
            // Close and save.
            tv.SelectedNode.ImageIndex  = eo.Enabled ? 1:0; 
        }

        /// <summary>
        /// Save the settings for this plugin event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSavePluginSettings_Click(object sender, System.EventArgs e)
        {
            if (tv.SelectedNode != null)
            {
                sbp.Text                = "Saving plugin settings...";
                EffectObject eo         = (EffectObject) tv.SelectedNode.Tag;   
                // Only an enabled plugin's settings are applied. The GUI values are pushed into
                // the plugin, then copied into the node's EffectObject.
                if (eo.Enabled)
                {
                    _CurrentPlugin.UpdateParametersFromGUI();
                    eo.Parameters       = _CurrentPlugin.GetParameters();
                    // During Close and save, cmdClose_Click rebuilds the chain itself, so the
                    // rebuild and the message are skipped here.
                    if (!_GlobalSave) 
                    {
                        sbp.Text        = "Updating profile with new effects chain...";
                        ArrayList al    = new ArrayList();
                        // The profile chain is rebuilt from the tree, enabled nodes only, in the
                        // order they are shown.
                        foreach (TreeNode t in tv.Nodes)
                        {
                            EffectObject nodeEffect = (EffectObject) t.Tag;
                            if (nodeEffect.Enabled) al.Add(nodeEffect);
                        }
                        this._EditProfile.EffectsChain = al;

                    }
                    sbp.Text            = "Plugin settings saved. Profile updated.";
                }
                else 
                {
                    if (!_GlobalSave)
                    {
                        System.Windows.Forms.MessageBox.Show("You must enable to plugin to save its settings",
                            "Not enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        sbp.Text          = "Plugin settings not saved. Enable first.";
                    }
                    // The global-save flag is reset only in this branch.
                    _GlobalSave           = false;
                }
            }
        }

        /// <summary>
        /// Cancel out of this dialogue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exit this dialogue and save the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            // The flag makes the Apply step silent and leaves the chain rebuild to this method.
            _GlobalSave     = true;
            // Passing null sender and args is acceptable because cmdSavePluginSettings_Click reads
            // neither.
            cmdSavePluginSettings_Click(null, null);
            sbp.Text        = "Updating profile with new effects chain...";
            ArrayList epl   = new ArrayList();
            foreach (TreeNode t in tv.Nodes)
            {
                EffectObject eo = (EffectObject) t.Tag;
                if (eo.Enabled) epl.Add(eo);
            }
            // Only enabled plugins are written, top to bottom, which is the order they are applied
            // to thumbnails.
            _EditProfile.EffectsChain = epl;
            sbp.Text        = "Profile updated.";

            // close the form
            this.Close();
        }

        /// <summary>
        /// Check to see if there is any surviving config controls and destroy them if any.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmEffects_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Wipe out the plugin config panel if any
            if (_CurrentConfig != null)
            {
                // This runs on Cancel as well. Anything already written to the profile by Apply is
                // kept, and only the config control is released.
                pnlConfig.Controls.Remove(_CurrentConfig);
                _CurrentPlugin = null;
                _CurrentConfig.Dispose();
                _CurrentConfig = null;
            }
        }
    }

}
