/*
 * Checks three settings paths through the watermark window: profiles saved to a text file with one
 * value per line and read back, templates saved as XML and reloaded after a restart, and the
 * mail-merge salutation box. UI steps run inside Do, and file contents are checked outside it,
 * after those steps have run.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace TunaWatermarkOutlookAddIn2007.Tests
{
    public class SettingsTests : MailWindowTest
    {
        [Fact]
        public void AProfileIsCreatedWithTheDefaultsSavedAndLoadedAgain()
        {
            string profile = Path.Combine(folder, "C:\\TunaWatermark\\Profiles\\Profile 1.txt");
            Do(() =>
            {
                Choose("dd_profiles", "Profile 1");
                // Choosing a profile that has no file yet creates one, and before any edit its
                // lines must equal the default profile.
                Assert.Equal(DefaultProfile, File.ReadAllLines(profile));
                Tick("chkbx_name", false);
                Tick("chkbx_companyName", true);
                Type("cbx_Opacity", "50");
                Type("cbx_fontType", "times-roman");
                Type("edtbx_userText", "Confidential");
                Type("edtbx_xcoord", "100");
                Tick("chbx_foreground", false);
                Click("btn_save");
            });
            // Edited values land in their slots: name false, company name true, opacity 50, x
            // coordinate 100, text Confidential. Untouched slots keep the defaults that StartTests
            // expects, such as angle 45, size 36 and Light Gray. Empty boxes such as the y
            // coordinate are written as "null".
            Assert.Equal(new[] { "false", "true", "true", "50", "45", "36", "Light Gray", "times-roman", "Middle Center", "null", "100", "null", "Confidential", "null", "null", "true" },
                File.ReadAllLines(profile));
            Do(() =>
            {
                // Switching to Default must still show its own ticks and opacity 5, so saving
                // Profile 1 left the Default profile as it was.
                Choose("dd_profiles", "Default");
                Assert.True(Checked("chkbx_name") && Checked("chbx_foreground"));
                Assert.Equal("5", Text("cbx_Opacity"));
                Choose("dd_profiles", "Profile 1");
                Assert.True(!Checked("chkbx_name") && Checked("chkbx_companyName") && !Checked("chbx_foreground"));
                // The y coordinate was saved as "null" and must come back as an empty box, not as
                // that word.
                Assert.Equal(new[] { "50", "times-roman", "Confidential", "100", "" },
                    new[] { "cbx_Opacity", "cbx_fontType", "edtbx_userText", "edtbx_xcoord", "edtbx_ycoord" }.Select(Text));
            });
        }

        [Fact]
        public void ATemplateBringsBackTheFilesTheirSettingsTheMailMergeTheRecipientsAndTheSubject()
        {
            string template = Path.Combine(folder, "C:\\TunaWatermark\\Templates", "t.xml");
            AddFiles("a.pdf", "b.pdf");
            Do(() =>
            {
                Type("cbx_FontColor", "Red");
                Type("cbx_fontType", "courier");
                Type("edtbx_userText", "Draft");
                // The colour, font and text set above go to the file already selected, b.pdf. The
                // values set after this choice go to a.pdf, so each file keeps its own settings.
                Choose("dd_fileList", "a.pdf");
                Type("cbx_FontColor", "Blue");
                Type("cbx_fontType", "times-bold");
                Tick("chbx_mailMerge", true);
                Type("To", "Ann Lee; bob@mail.example");
                Type("Subject", "Report");
                Type("Body", "Dear {First Name}");
                // The answer is queued before the click that asks for a name; giving "t" must
                // produce t.xml, so the extension is added.
                Answer(FileName("t"));
                Click("btn_saveTemplate");
            });
            XDocument saved = XDocument.Parse(File.ReadAllText(template));
            // Font types are stored per file in list order: a.pdf got times-bold and b.pdf
            // courier.
            Assert.Equal(new[] { "times-bold", "courier" }, saved.Descendants("FontType").Select(font => font.Value));
            Assert.Equal(new[] { "Ann Lee", "bob@mail.example" }, saved.Descendants("Recipient").Select(recipient => recipient.Value));

            // After the restart, everything asserted below must come back from the template alone.
            Restart();
            Do(() =>
            {
                Answer(FileName("t.xml"));
                Click("btn_loadTemplate");
                Assert.Equal(new[] { "a.pdf", "b.pdf" }, Items("dd_fileList"));
                Assert.Equal(new[] { "b.pdf", "Red", "courier", "Draft" }, new[] { "dd_fileList", "cbx_FontColor", "cbx_fontType", "edtbx_userText" }.Select(Text));
                Choose("dd_fileList", "a.pdf");
                Assert.Equal(new[] { "Blue", "times-bold", "" }, new[] { "cbx_FontColor", "cbx_fontType", "edtbx_userText" }.Select(Text));
                Choose("dd_fileList", "b.pdf");
                Assert.Equal("courier", Text("cbx_fontType"));
                Assert.True(Checked("chbx_mailMerge") && Find<ComboBox>("cbx_mailMergeSalutation").Enabled);
                // Recipients were stored split on "; " and are joined again with a trailing
                // separator.
                Assert.Equal(new[] { "Ann Lee; bob@mail.example; ", "Report", "Dear {First Name}" }, new[] { "To", "Subject", "Body" }.Select(Text));
            });
            // No message may have been recorded during the whole save and reload.
            Assert.Empty(messages);
        }

        [Fact]
        public void EnablingMailMergeEnablesTheSalutationWhichInsertsItsFieldAtTheCursor()
        {
            Do(() =>
            {
                Tick("chbx_mailMerge", true);
                Assert.True(Find<ComboBox>("cbx_mailMergeSalutation").Enabled);
                TextBox body = Find<TextBox>("Body");
                body.Text = "Dear ,";
                // Index 5 puts the cursor just after "Dear ", so the field goes in before the
                // comma.
                body.Select(5, 0);
                Choose("cbx_mailMergeSalutation", "First Name");
                Assert.Equal("Dear {First Name},", body.Text);
                Tick("chbx_mailMerge", false);
                Assert.False(Find<ComboBox>("cbx_mailMergeSalutation").Enabled);
            });
        }
    }
}
