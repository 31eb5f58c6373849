using System;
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
        public void AnInvalidKeyIsRefused()
        {
            Assert.False(Support.Lianne("AAAAAAAAAAAAAAAA"));
        }
    }
}
