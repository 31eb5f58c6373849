/*
 * Tests options, effects and profile handling through frmOptions, frmEffects and the Functions
 * helpers, on ProgramTest's fresh profile and folders. Three static helpers are shared with the
 * other test classes: Find locates a control by name at any depth, Call invokes a method by name
 * whatever its access, and DismissingMessageBoxes closes message boxes from a timer. EnableEffect
 * goes through frmEffects to switch a plug-in on. The tests then check that a run applies the
 * plug-in, that a saved profile reads back, and that bad files are refused without losing the
 * current profile. Another checks that a preview renders a single file. PanelFreePlugin supplies a
 * plug-in without a config panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using quaveria.zenbeLia;
using Xunit;

namespace quaveria.Tests
{
    /// <summary>Options, effect chain, profiles and preview, as the main window reaches them.</summary>
    public class OptionsTests : ProgramTest
    {
        internal static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls at every depth and takes the first match; an unknown name
            // throws because the array is empty.
            return (T)form.Controls.Find(name, true)[0];
        }

        internal static object Call(object target, string method, params object[] args)
        {
            // Includes non-public methods so event handlers can be called directly; a name with
            // overloads makes GetMethod throw.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Runs action while a timer closes each message box it opens; returns how many.</summary>
        internal static int DismissingMessageBoxes(Action action)
        {
            int closed = 0;
            using (Timer timer = new Timer())
            {
                // A message box runs its own modal loop, in which this UI-thread timer keeps
                // ticking every 200 ms.
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // Works on a copy of the open forms, because closing one changes the
                    // collection being walked.
                    foreach (Form open in new ArrayList(Application.OpenForms))
                        if (open.GetType().Name == "MessageBoxForm") { open.Close(); closed++; }
                };
                timer.Start();
                // Runs on this thread, so the count returned covers exactly the boxes the action
                // opened.
                action();
            }
            return closed;
        }

        /// <summary>Opens frmEffects on the profile as frmOptions does and enables the named plug-in.</summary>
        internal static void EnableEffect(Profile profile, string pluginName)
        {
            using (frmEffects effects = new frmEffects(profile))
            {
                effects.Show();
                // The Activated handler is called directly to fill the tree.
                Call(effects, "frmEffects_Activated", effects, EventArgs.Empty);
                TreeView tree = Find<TreeView>(effects, "tv");
                // Exactly two plug-in nodes are expected.
                Assert.Equal(2, tree.Nodes.Count);
                foreach (TreeNode node in tree.Nodes)
                    if (node.Text == pluginName) tree.SelectedNode = node;
                Find<CheckBox>(effects, "chkEnabled").Checked = true;
                // Closing through the handler is what writes the choice into the profile's effects
                // chain.
                Call(effects, "cmdClose_Click", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void EffectsDialogSavesTheEnabledPluginAndTheRunAppliesIt()
        {
            EnableEffect(Globals.CurrentProfile, "Border Drawing Plugin");
            Assert.Equal("md2Plugin_Borders.Engine", ((EffectObject)Globals.CurrentProfile.EffectsChain[0]).EffectClassName);
            Assert.Single(Globals.CurrentProfile.EffectsChain);

            MakeImages(Source, 2, 400, 300);
            Globals.CurrentProfile.ResizeType = ResizeType.Stretch;
            int count;
            Assert.Equal(RendererResultCode.Success, Run(Source, Destination, null, out count).ResultCode);
            foreach (string file in Directory.GetFiles(Destination))
                using (Image thumb = Image.FromFile(file))
                    Assert.Equal(new Size(150 + 2 * 2 + 6, 113 + 2 * 2 + 6), thumb.Size);
        }

        [Fact]
        public void OptionsCommitOnOkAndNotOnCancel()
        {
            // Cancel runs first so the Suffix renaming type is still in place to check; OK then
            // commits Prefix.
            foreach (bool ok in new[] { false, true })
                using (frmOptions options = new frmOptions(1))
                {
                    options.Show();
                    Find<RadioButton>(options, "radPrefix").Checked = true;
                    Call(options, ok ? "cmdOK_Click" : "cmdCancel_Click", null, EventArgs.Empty);
                    Assert.Equal(ok ? RenamingType.Prefix : RenamingType.Suffix, Globals.CurrentProfile.FileNameType.RenamingType);
                }
        }

        [Fact]
        public void ProfileReadsBackAndAFileThatIsNoProfileIsRefused()
        {
            string file = Path.Combine(Source, "saved.mtp");
            Globals.CurrentProfile.FileNameType.RenamingType = RenamingType.Numeric;
            Globals.CurrentProfile.TargetSize = new Size(320, 200);
            EnableEffect(Globals.CurrentProfile, "Border Drawing Plugin");
            Assert.True(Functions.SaveGlobalProfile(file));
            // A fresh profile, so everything asserted next can only come from the file.
            Globals.CurrentProfile = new Profile();

            Assert.True(Functions.ReadGlobalProfile(file));
            Assert.Equal(RenamingType.Numeric, Globals.CurrentProfile.FileNameType.RenamingType);
            Assert.Equal(new Size(320, 200), Globals.CurrentProfile.TargetSize);
            // The profile name is the file name without its extension.
            Assert.Equal("saved", Globals.CurrentProfileName);
            // The border plug-in's stored parameters come back with the effect.
            Assert.Equal("2", ((EffectObject)Globals.CurrentProfile.EffectsChain[0]).Parameters[12].ToString());

            // A profile file holds a profile's own types only; any other type refuses the file.
            Profile odd = new Profile();
            odd.EffectsChain.Add(new System.Text.StringBuilder("not a profile value"));
            using (FileStream stream = File.Create(file))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, odd);
            bool oddRead = true;
            Assert.Equal(1, DismissingMessageBoxes(delegate { oddRead = Functions.ReadGlobalProfile(file); }));
            Assert.False(oddRead);

            File.WriteAllText(file, "not a profile");
            bool read = true;
            // A file that holds no serialized data at all is refused the same way, with one
            // message box.
            Assert.Equal(1, DismissingMessageBoxes(delegate { read = Functions.ReadGlobalProfile(file); }));
            Assert.False(read);
            // A refused read leaves in place the profile read earlier.
            Assert.Equal(new Size(320, 200), Globals.CurrentProfile.TargetSize);
        }

        [Fact]
        public void EffectsDialogSelectsAPluginThatOffersNoConfigPanel()
        {
            using (frmEffects effects = new frmEffects(Globals.CurrentProfile))
            {
                effects.Show();
                Call(effects, "frmEffects_Activated", effects, EventArgs.Empty);
                TreeView tree = Find<TreeView>(effects, "tv");
                // The second node now stands for a plug-in whose Engine gives no panel.
                EffectObject panelFree = (EffectObject)tree.Nodes[1].Tag;
                // Retargeted at this test assembly's PanelFreePlugin, whose GetConfigControl
                // returns null.
                panelFree.EffectAssembly = @"..\quaveria.Tests.dll";
                panelFree.EffectClassName = typeof(PanelFreePlugin).FullName;
                tree.SelectedNode = tree.Nodes[1];
                // With no panel, the enable checkbox is hidden.
                Assert.False(Find<CheckBox>(effects, "chkEnabled").Visible);
            }
        }

        [Fact]
        public void PreviewRendersOneFileIntoTheTempFolder()
        {
            MakeImages(Source, 3, 400, 300);
            Assert.True(Functions.InitialiseRenderer(Source, Destination, PluginTests.Picture(40, 32, Color.Red)));
            // Preview renders a single file, here one of three.
            Globals.Renderer.Preview = true;
            RendererResult result = null;
            Globals.Renderer.RenderComplete += delegate (RendererResult r, int n) { result = r; };
            Globals.Renderer.ProgressChanged += delegate { };
            Globals.Renderer.Render();

            Assert.Equal(RendererResultCode.Success, result.ResultCode);
            Assert.Single(Globals.Renderer.LastRenderData);
            // The preview output is the only file in the destination.
            Assert.Single(Directory.GetFiles(Destination));
        }
    }

    /// <summary>A plug-in that offers no config control.</summary>
    public class PanelFreePlugin : md2Plugin_Interface.ITNPlugin
    {
        /// <summary>
        /// The third entry is the name, as the config panel test's caption check uses it.
        /// </summary>
        public string[] GetVersion() { return new[] { "1", "1", "Panel-free Plugin" }; }
        /// <summary>
        /// Returns the picture unchanged.
        /// </summary>
        public Bitmap Render(Bitmap source, md2Plugin_Interface.PluginArgs args) { return source; }
        public UserControl GetConfigControl() { return null; }
        public ArrayList GetParameters() { return new ArrayList(); }
        public void SetParameters(ArrayList pars) { }
        public void SetParameter(object obj, int index) { }
        public void UpdateParametersFromGUI() { }
    }
}
