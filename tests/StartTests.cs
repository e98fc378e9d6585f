/*
 * Checks the window's starting state: a single Watermark tab with its seven group boxes in order,
 * the filled drop-down lists, the default choices and ticks, and the Default profile file that
 * matches the shared default lines.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TunaWatermarkOutlookAddIn2007.Tests
{
    public class StartTests : MailWindowTest
    {
        [Fact]
        public void StartShowsTheWatermarkTabWithItsListsAndTheDefaultProfile()
        {
            Do(() =>
            {
                // Single fails unless there is exactly one tab control with exactly one page.
                TabPage tab = window.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Single();
                Assert.Equal("Watermark", tab.Text);
                Assert.Equal(new[] { "File Options", "Text Options", "Watermark Options", "Profiles", "Main", "Templates", "Mail Merge Options" },
                    tab.Controls[0].Controls.OfType<GroupBox>().Select(group => group.Text));
                // Range(4, 46) gives 4 to 49; doubled, the sizes run 8, 10, … 98 in steps of two,
                // 46 items.
                Assert.Equal(Enumerable.Range(4, 46).Select(size => (size * 2).ToString()), Items("cbx_fontSize"));
                Assert.Equal(new[] { "0", "5", "10", "20", "35", "50", "60", "75", "80", "90", "100" }, Items("cbx_Opacity"));
                Assert.Equal(12, Items("cbx_FontColor").Length);
                Assert.Equal(10, Items("cbx_position").Length);
                Assert.Contains("helvetica-bold", Items("cbx_fontType"));

                Assert.True(Checked("chkbx_name") && Checked("chkbx_email") && !Checked("chkbx_companyName"));
                Assert.Equal(new[] { "5", "45", "36", "Light Gray", "helvetica-bold", "Middle Center", "" },
                    new[] { "cbx_Opacity", "cbx_angle", "cbx_fontSize", "cbx_FontColor", "cbx_fontType", "cbx_position", "edtbx_userText" }.Select(Text));
                Assert.True(Checked("chbx_foreground") && Checked("chkbx_firstPage"));
                Assert.False(Find<ComboBox>("cbx_mailMergeSalutation").Enabled);
            });
            // The Default profile must already be on disk after start, holding the same lines a
            // new profile gets.
            Assert.Equal(DefaultProfile, File.ReadAllLines(Path.Combine(folder, "C:\\TunaWatermark\\Profiles\\Default.txt")));
        }
    }
}
