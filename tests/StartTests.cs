/*
 * Tests the program's start-up behaviour: the trial clock kept under the Welcome value in the
 * per-user application registry, the shipped tips, the trial, about and log dialogs, a balloon tip
 * on a form without a parent, and key refusal. The two autostart tests both go through the
 * Autostart helper. It stores remembered folders and a remembered process type, sets the ThumbMain
 * start fields, runs the main form until it exits by itself, and hands the destination folder to a
 * per-test check. It resets the ThumbMain fields in a finally block so later tests do not start in
 * autostart mode.
 */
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
            // Passing false keeps DeleteValue from throwing when the value is absent, so the next
            // LoadDefaults always sees a first start.
            Application.UserAppDataRegistry.DeleteValue("Welcome", false);
            TimeSpan remaining;
            DateTime buildDate;

            Assert.False(Support.LoadDefaults(out remaining, out buildDate));
            // A first start begins a fifteen-day trial, so the remaining time must lie within one
            // minute below fifteen days; the second argument prints the actual span when the check
            // fails.
            Assert.True(remaining <= TimeSpan.FromDays(15) && remaining > TimeSpan.FromDays(15) - TimeSpan.FromMinutes(1), remaining.ToString());

            // A stored start twenty days back is past the fifteen-day trial, so the remaining time
            // must come out zero or negative.
            Assert.True(Support.SaveDate(DateTime.Now.AddDays(-20)));
            Assert.False(Support.LoadDefaults(out remaining, out buildDate));
            Assert.True(remaining <= TimeSpan.Zero, remaining.ToString());
            // Removing the value again keeps the stored date from leaking into other tests.
            Application.UserAppDataRegistry.DeleteValue("Welcome", false);
        }

        [Fact]
        public void AnUnreadableStoredDateGivesNoTime()
        {
            // A stored value that cannot be read as a date must give exactly TimeSpan.Zero, not a
            // negative span.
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
            // The shipped tips must load at least five entries before NextTip is asked to pick
            // one.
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
                // 3.5 days splits into 3 whole days plus 0.5 × 24 = 12 hours, which the label text
                // must contain.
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
                // Each message passed in must become one list item, so two messages give a count
                // of 2.
                Assert.Equal(2, OptionsTests.Find<ListBox>(log, "lstErrors").Items.Count);
            }
        }

        [Fact]
        public void ATipOnAFormWithoutAParentShows()
        {
            using (Form form = new Form())
            using (quaveria.Dranefen.BalloonTip.BalloonToolTip tip = new quaveria.Dranefen.BalloonTip.BalloonToolTip())
            {
                tip.SetToolTip(form, "Drop images here");
                // A failure while the handle is made goes to Application.ThreadException.
                Exception error = null;
                // The handler only records the exception, so a failure shows up in the assert
                // below instead of a dialog.
                System.Threading.ThreadExceptionEventHandler onError = delegate (object sender, System.Threading.ThreadExceptionEventArgs e) { error = e.Exception; };
                Application.ThreadException += onError;
                // Removing the handler in finally keeps it from outliving the test even when Show
                // throws.
                try { form.Show(); }
                finally { Application.ThreadException -= onError; }
                Assert.Null(error);
                Assert.Equal("Drop images here", tip.GetToolTip(form));
            }
        }

        [Fact]
        public void AutostartPassesTheTrialDialogRunsTheForcedModeOnTheRememberedFoldersAndExits()
        {
            // The remembered process type is WebGallery, the opposite of the thumbnails argument,
            // so the check shows that the argument overrides what was remembered.
            Autostart("thumbnails", Globals.ProcessType.WebGallery, delegate (string destination)
            {
                Assert.Equal(Globals.ProcessType.Thumbnails, Globals.CurrentProcessType);
                // Two sources give exactly two files, each named after its source with the _thumb
                // suffix, sorted so their order does not matter.
                Assert.Equal(new[] { "img0_thumb.jpg", "img1_thumb.jpg" }, Directory.GetFiles(destination).Select(Path.GetFileName).OrderBy(n => n));
            });
        }

        [Fact]
        public void AutostartGalleryWritesTheGalleryAndExits()
        {
            // Here the remembered type is Thumbnails, so finding WebGallery and the gallery pages
            // shows the gallery argument won.
            Autostart("gallery", Globals.ProcessType.Thumbnails, delegate (string destination)
            {
                Assert.Equal(Globals.ProcessType.WebGallery, Globals.CurrentProcessType);
                Assert.True(File.Exists(Path.Combine(destination, "index.html")));
                Assert.True(File.Exists(Path.Combine(destination, "img1jpg.html")));
            });
        }

        /// <summary>
        /// Starts the program with autostart and mode on two remembered folders, checks that the run
        /// ends on the window's thread and exits by itself, then hands the destination to check.
        /// </summary>
        private static void Autostart(string mode, Globals.ProcessType remembered, Action<string> check)
        {
            string source = ThumbnailTests.TempFolder(), destination = ThumbnailTests.TempFolder();
            ThumbnailTests.MakeImages(source, 2, 200, 150);
            // These become the remembered source and destination that the autostart run picks up.
            Functions.SetDefaultPaths(new[] { source, destination });
            Functions.SetProcessType(remembered);
            Globals.CurrentProfile = new Profile();
            Globals.CurrentProfile.TargetSize = new System.Drawing.Size(150, 113);
            Globals.CurrentProfile.GallerySize = new System.Drawing.Size(640, 480);
            Globals.CurrentProfile.OpenDestinationFolder = false;
            // The program reads these static fields at start; both are restored in the finally
            // block.
            ThumbMain.argsv = new[] { "autostart", mode };
            ThumbMain.autostart = true;
            try
            {
                frmMain main = null;
                DateTime started = DateTime.Now;
                int windowThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                System.Collections.Generic.List<int> resetThreads = new System.Collections.Generic.List<int>();
                // The trial dialog comes first; Continue unlocks after its countdown. A run that
                // never exits is ended after half a minute.
                int boxes = OptionsTests.DismissingMessageBoxes(delegate
                {
                    using (Timer trial = new Timer())
                    {
                        trial.Interval = 200;
                        trial.Tick += delegate
                        {
                            // Copying OpenForms first means clicking Continue, which can close the
                            // dialog, does not change the collection being walked.
                            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                                if (open is frmReg) OptionsTests.Find<Button>(open, "cmdContinue").PerformClick();
                            // ExitThread ends Application.Run, so a hung run fails the timing
                            // assert instead of blocking the whole test run.
                            if (DateTime.Now - started > TimeSpan.FromSeconds(30)) Application.ExitThread();
                        };
                        trial.Start();
                        main = new frmMain();
                        // The form's controls are only touched on its own thread, also when the
                        // run ends.
                        OptionsTests.Find<Button>(main, "cmdStart").TextChanged += delegate { resetThreads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId); };
                        Application.Run(main);
                    }
                });
                // The returned count must be zero, so an autostart run may show no message box at
                // all.
                Assert.Equal(0, boxes);
                check(destination);
                // Thirty seconds is the same limit at which the timer forces an exit, so reaching
                // it means the run did not finish by itself.
                Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30), "the run did not exit by itself");
                Assert.NotEmpty(resetThreads);
                Assert.All(resetThreads, thread => Assert.Equal(windowThread, thread));
            }
            finally
            {
                // Resetting the fields keeps later tests from starting in autostart mode.
                ThumbMain.argsv = new string[0];
                ThumbMain.autostart = false;
                Directory.Delete(source, true);
                Directory.Delete(destination, true);
            }
        }

        [Fact]
        public void AnInvalidKeyIsRefused()
        {
            // An arbitrary key must fail validation in Support.Lianne.
            Assert.False(Support.Lianne("AAAAAAAAAAAAAAAA"));
        }
    }
}
