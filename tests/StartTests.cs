using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using quaveria.zenbeLia;
using Xunit;

namespace quaveria.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartBeginsTheTrialAndAnOldStartLeavesNoTime()
        {
            Application.UserAppDataRegistry.DeleteValue("Welcome", false);
            TimeSpan remaining;
            DateTime buildDate;

            Assert.False(Support.LoadDefaults(out remaining, out buildDate));
            Assert.True(remaining <= TimeSpan.FromDays(15) && remaining > TimeSpan.FromDays(15) - TimeSpan.FromMinutes(1), remaining.ToString());

            Assert.True(Support.SaveDate(DateTime.Now.AddDays(-20)));
            Assert.False(Support.LoadDefaults(out remaining, out buildDate));
            Assert.True(remaining <= TimeSpan.Zero, remaining.ToString());
            Application.UserAppDataRegistry.DeleteValue("Welcome", false);
        }

        [Fact]
        public void AnUnreadableStoredDateGivesNoTime()
        {
            Application.UserAppDataRegistry.SetValue("Welcome", "not a date");
            TimeSpan remaining;
            DateTime buildDate;

            Assert.False(Support.LoadDefaults(out remaining, out buildDate));
            Assert.Equal(TimeSpan.Zero, remaining);
            Application.UserAppDataRegistry.DeleteValue("Welcome", false);
        }

        [Fact]
        public void ShippedTipsLoadAndNextTipPicksOne()
        {
            Functions.LoadTips();
            Assert.True(Globals._Tips.Count >= 5);
            Functions.NextTip();
            Assert.False(string.IsNullOrEmpty(Globals.CurrentTip.Short));
            Assert.False(string.IsNullOrEmpty(Globals.CurrentTip.Long));
        }

        [Fact]
        public void TrialAboutAndLogDialogsOpenWithTheirResources()
        {
            using (frmReg reg = new frmReg(TimeSpan.FromDays(3.5)))
            {
                reg.Show();
                Assert.NotNull(reg.BackgroundImage);
                Assert.Contains("3 days, 12 hours", OptionsTests.Find<Label>(reg, "lblTimeSpan").Text);
            }
            using (frmAbout about = new frmAbout())
            {
                about.Show();
                Assert.Equal("quaveria Thumbnailer", OptionsTests.Find<Label>(about, "lblProduct").Text);
            }
            using (frmLogDialog log = new frmLogDialog(new System.Collections.ArrayList { "first error", "second error" }))
            {
                log.Show();
                Assert.Equal(2, OptionsTests.Find<ListBox>(log, "lstErrors").Items.Count);
            }
        }

        [Fact]
        public void AutostartPassesTheTrialDialogRunsTheForcedModeOnTheRememberedFoldersAndExits()
        {
            string source = ThumbnailTests.TempFolder(), destination = ThumbnailTests.TempFolder();
            ThumbnailTests.MakeImages(source, 2, 200, 150);
            Functions.SetDefaultPaths(new[] { source, destination });
            Functions.SetProcessType(Globals.ProcessType.WebGallery);
            Globals.CurrentProfile = new Profile();
            Globals.CurrentProfile.TargetSize = new System.Drawing.Size(150, 113);
            Globals.CurrentProfile.OpenDestinationFolder = false;
            ThumbMain.argsv = new[] { "autostart", "thumbnails" };
            ThumbMain.autostart = true;
            try
            {
                frmMain main = null;
                DateTime started = DateTime.Now;
                // The trial dialog comes first; Continue unlocks after its countdown. A run that
                // never exits is ended after half a minute.
                int boxes = OptionsTests.DismissingMessageBoxes(delegate
                {
                    using (Timer trial = new Timer())
                    {
                        trial.Interval = 200;
                        trial.Tick += delegate
                        {
                            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                                if (open is frmReg) OptionsTests.Find<Button>(open, "cmdContinue").PerformClick();
                            if (DateTime.Now - started > TimeSpan.FromSeconds(30)) Application.ExitThread();
                        };
                        trial.Start();
                        main = new frmMain();
                        Application.Run(main);
                    }
                });
                Assert.Equal(0, boxes);
                Assert.Equal(Globals.ProcessType.Thumbnails, Globals.CurrentProcessType);
                Assert.Equal(new[] { "img0_thumb.jpg", "img1_thumb.jpg" }, Directory.GetFiles(destination).Select(Path.GetFileName).OrderBy(n => n));
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30), "the run did not exit by itself");
            }
            finally
            {
                ThumbMain.argsv = new string[0];
                ThumbMain.autostart = false;
                Directory.Delete(source, true);
                Directory.Delete(destination, true);
            }
        }

        [Fact]
        public void AnInvalidKeyIsRefused()
        {
            Assert.False(Support.Lianne("AAAAAAAAAAAAAAAA"));
        }
    }
}
