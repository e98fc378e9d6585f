/*
 * Tests whole runs from the mail window. btn_watermark saves one mail per recipient into a folder
 * chosen in the picker, btn_sendAll sends them so they land in Sent Items, and mail merge takes
 * recipients from a spreadsheet. Each test fills To, Subject and Body through OpenMail and sets
 * stamp options. It then answers the folder picker, file dialogs, columns dialog and message boxes
 * in the order they open. Results are read back with Mails, and the stamped text with PdfText and
 * PageContent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace TunaWatermarkOutlookAddIn2007.Tests
{
    public class RunTests : MailWindowTest
    {
        private void OpenMail(string to, string subject, string body)
        {
            Do(() =>
            {
                Type("To", to);
                Type("Subject", subject);
                Type("Body", body);
            });
        }

        /// <summary>The columns dialog, given a header name for each field named; the choices it opened with are noted.</summary>
        private Action<Form> ChooseColumns(List<string> chosenBefore, params string[] fieldsAndColumns)
        {
            return dialog =>
            {
                // Every column list is recorded as Name=Text before any is changed, so a test can
                // see what a loaded template had already chosen.
                chosenBefore.AddRange(dialog.Controls.Find("tableLayoutPanelColumns", true).Single().Controls.OfType<ComboBox>().Select(list => list.Name + "=" + list.Text));
                // Arguments come in pairs of field list and column header; for example "First
                // Name", "Name" picks the Name header in the First Name list.
                for (int i = 0; i < fieldsAndColumns.Length; i += 2)
                {
                    ComboBox list = (ComboBox)dialog.Controls.Find(fieldsAndColumns[i], true).Single();
                    list.SelectedIndex = list.FindStringExact(fieldsAndColumns[i + 1]);
                }
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
        }

        [Fact]
        public void SaveAllSavesOneMailPerRecipientEachStampedWithItsOwnNameAndStepsTheProgress()
        {
            AddFiles("a.pdf", "b.pdf");
            // b.pdf, selected, is stamped at the Top Left of each page, 66 points below its own top.
            File.WriteAllBytes(CopyFiles("b.pdf"), PdfOfTwoPageSizes());
            OpenMail("Ann Lee; Bob Roe", "Papers", "Hello");
            // Kept once found, so the bar's last values can still be checked after the run.
            System.Windows.Forms.ProgressBar progress = null;
            Do(() =>
            {
                Tick("chkbx_firstPage", false);
                Type("cbx_position", "Top Left");
                // A 1 ms Forms timer ticks inside the run's modal loops and catches the progress
                // window while it is open; ?? keeps the first bar found.
                System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 1 };
                watch.Tick += (sender, e) => progress = progress ?? System.Windows.Forms.Application.OpenForms.OfType<ProgressBar>().SelectMany(form => form.Controls.OfType<System.Windows.Forms.ProgressBar>()).FirstOrDefault();
                watch.Start();
                // This run asks only for a folder, and no message box is expected.
                Answer(PickFolder("Inbox"));
                Click("btn_watermark");
                // The timer is disposed on the UI thread that started it, before Do ends.
                watch.Dispose();
            });
            List<Mail> mails = Mails("Inbox");
            Assert.Equal(new[] { "ann@mail.example", "bob@mail.example" }, mails.Select(mail => mail.To));
            // Every mail keeps the subject and body and carries both files, not just the selected
            // one.
            Assert.All(mails, mail => Assert.Equal(new[] { "Papers", "Hello", "a.pdf b.pdf" }, new[] { mail.Subject, mail.Body, string.Join(" ", mail.Attachments.Keys.OrderBy(name => name)) }));
            Assert.All(mails[0].Attachments.Values, pdf => Assert.Contains("(Ann Lee ann@mail.example )", PdfText(pdf)));
            Assert.All(mails[1].Attachments.Values, pdf => Assert.Contains("(Bob Roe bob@mail.example )", PdfText(pdf)));
            // b.pdf's second page is 300 points high, so Top Left gives 300 - 66 = 234 in both
            // recipients' copies.
            Assert.All(mails, mail => Assert.Contains(" 30 234 Tm", PageContent(mail.Attachments["b.pdf"], 2)));
            Assert.Empty(Mails("Sent Items"));
            // A maximum of four matches two recipients times two files, and the value shows every
            // step was taken.
            Assert.Equal(new[] { 4, 4 }, new[] { progress.Maximum, progress.Value });
        }

        [Fact]
        public void AFileThatMayNotBeChangedIsRefusedOnEveryRun()
        {
            AddFiles("a.pdf");
            File.WriteAllBytes(CopyFiles("a.pdf"), EncryptedPdf(null));
            OpenMail("Ann Lee", "Papers", "Hello");
            Do(() =>
            {
                // Each run that refuses the file opens one message box, so two clicks need two
                // answers.
                Answer(Press("OK"), Press("OK"));
                Click("btn_sendAll");
                Click("btn_sendAll");
                // The user closes the progress windows that the refused runs left open.
                System.Windows.Forms.Application.OpenForms.OfType<ProgressBar>().ToList().ForEach(form => form.Close());
            });
            Assert.Equal(2, messages.Count);
            Assert.All(messages, message => Assert.StartsWith("Tuna Watermarking: This file cannot be watermarked", message));
            Assert.Empty(Mails("Inbox"));
        }

        [Fact]
        public void SendAllSendsTheMailsEachFileWithItsOwnFieldsTicked()
        {
            AddFiles("a.pdf", "b.pdf");
            OpenMail("Ann Lee; carl@mail.example", "Papers", "Hello");
            Do(() =>
            {
                // Only b.pdf, selected after adding, gets the company ticked, so a.pdf's stamps
                // carry no Acme.
                Tick("chkbx_companyName", true);
                Click("btn_sendAll");
            });
            List<Mail> mails = Mails("Sent Items");
            Assert.Equal(new[] { "ann@mail.example", "carl@mail.example" }, mails.Select(mail => mail.To));
            Assert.Contains("(Ann Lee ann@mail.example )", PdfText(mails[0].Attachments["a.pdf"]));
            Assert.Contains("(Ann Lee ann@mail.example Acme )", PdfText(mails[0].Attachments["b.pdf"]));
            // An address typed out has no address book entry, so no company.
            Assert.Contains("(carl@mail.example carl@mail.example  )", PdfText(mails[1].Attachments["b.pdf"]));
            Assert.Empty(Mails("Inbox"));
        }

        [Fact]
        public void MailMergeTakesTheRecipientsFromASpreadsheetAndFillsThePlaceholders()
        {
            // Only Bo's row has a Full value, and the last row has no email.
            MakeWorkbook("list.xlsx",
                new object[] { "First", "Last", "Full", "Email", "Company", "Code" },
                new object[] { "Ann", "Lee", null, "ann@mail.example", "Acme", 1001 },
                new object[] { "Bo", "Chan", "Dr. Bo Chan", "bo@mail.example", "Beta", 1002 },
                new object[] { "Cy", "Dee", null, "cy@mail.example", "Gamma", 1003 },
                new object[] { "No", "Mail", null, null, "Delta", 1004 });
            AddFiles("a.pdf");
            OpenMail("", "Offer for {First Name} at {Company Name}", "Code {UDF #1} for {Full Name}");
            Do(() =>
            {
                Tick("chbx_mailMerge", true);
                // Answers come in opening order: the folder to save in, then the spreadsheet, then
                // the columns dialog mapping each field to a header.
                Answer(PickFolder("Inbox"), FileName(Path.Combine(folder, "list.xlsx")),
                    ChooseColumns(new List<string>(), "First Name", "First", "Last Name", "Last", "Full Name", "Full", "Email Address", "Email", "Company Name", "Company", "UDF #1", "Code"));
                Click("btn_watermark");
            });
            List<Mail> mails = Mails("Inbox");
            // The row with no email produces no mail.
            Assert.Equal(new[] { "ann@mail.example", "bo@mail.example", "cy@mail.example" }, mails.Select(mail => mail.To));
            Assert.Equal(new[] { "Offer for Ann at Acme", "Offer for Bo at Beta", "Offer for Cy at Gamma" }, mails.Select(mail => mail.Subject));
            // An empty Full cell gives a Full Name made of the first and last names joined by a
            // space, while Bo's own Full value is used as it stands.
            Assert.Equal(new[] { "Code 1001 for Ann Lee", "Code 1002 for Dr. Bo Chan", "Code 1003 for Cy Dee" }, mails.Select(mail => mail.Body));
            Assert.Contains("(Ann Lee ann@mail.example )", PdfText(mails[0].Attachments["a.pdf"]));
            Assert.Contains("(Dr. Bo Chan bo@mail.example )", PdfText(mails[1].Attachments["a.pdf"]));
        }

        [Fact]
        public void TheColumnsChosenAfterLoadingATemplateAreKeptInItAndChosenAgain()
        {
            string template = Path.Combine(folder, "C:\\TunaWatermark\\Templates", "t.xml");
            MakeWorkbook("list.xlsx", new object[] { "Mail", "Name" }, new object[] { "ann@mail.example", "Ann" });
            AddFiles("a.pdf");
            Do(() =>
            {
                Tick("chbx_mailMerge", true);
                // Saved with mail merge ticked and no columns chosen yet; the name t is given
                // without an extension and is found later as t.xml.
                Answer(FileName("t"));
                Click("btn_saveTemplate");
            });
            List<string> chosenFirst = new List<string>(), chosenAgain = new List<string>();
            // Each round opens a new window. The first loads the template as saved, and the second
            // loads it after the first round's choices were kept in it.
            foreach (List<string> chosen in new[] { chosenFirst, chosenAgain })
            {
                Restart();
                Do(() =>
                {
                    Answer(FileName("t.xml"));
                    Click("btn_loadTemplate");
                    // Send All with mail merge asks for the spreadsheet and then the columns; no
                    // folder picker opens here.
                    Answer(FileName(Path.Combine(folder, "list.xlsx")), ChooseColumns(chosen, "First Name", "Name", "Email Address", "Mail"));
                    Click("btn_sendAll");
                });
            }
            // The first load chose nothing for First Name, so any choice seen the second time came
            // from the template.
            Assert.Contains("First Name=", chosenFirst);
            Assert.Contains("First Name=Name", chosenAgain);
            Assert.Contains("Email Address=Mail", chosenAgain);
            // The template file is read after both rounds to check the choices stored in its
            // Columns element.
            XElement columns = XDocument.Parse(File.ReadAllText(template)).Root.Element("Columns");
            Assert.Equal(new[] { "2", "0", "0", "1" }, columns.Elements().Take(4).Select(column => column.Value));
            Assert.Equal("Udf10Column", columns.Elements().Last().Name.LocalName);
            // Each round sends one mail, to the spreadsheet's single row.
            Assert.Equal(2, Mails("Sent Items").Count);
        }

        [Fact]
        public void ARunStopsWithoutAFileAFolderOrASpreadsheet()
        {
            OpenMail("Ann Lee", "Papers", "Hello");
            Do(() =>
            {
                // With no file added, Send All stops at a message.
                Answer(Press("OK"));
                Click("btn_sendAll");
            });
            AddFiles("a.pdf");
            Do(() =>
            {
                // Cancel closes the folder picker, which has no msgbox_text, and the message box
                // that follows is closed with OK.
                Answer(Press("Cancel"), Press("OK"));
                Click("btn_watermark");
                Tick("chbx_mailMerge", true);
                // Cancelling the spreadsheet dialog ends the run with no message, since only two
                // messages are expected.
                Answer(Press("Cancel"));
                Click("btn_sendAll");
            });
            Assert.Equal(new[] { "Please add file(s) for watermarking", "You must pick a folder to save the mails" }, messages);
            Assert.Empty(Mails("Inbox").Concat(Mails("Sent Items")));
        }

        [Fact]
        public void TheMultilineWarningComesFirstAndCancelStopsTheRun()
        {
            AddFiles("a.pdf");
            OpenMail("Ann Lee", "Papers", "Hello");
            Do(() =>
            {
                // A font size under 10 with the Multiline position brings the warning before any
                // folder is asked for.
                Type("cbx_fontSize", "8");
                Type("cbx_position", "Multiline");
                // Cancel on the warning ends the run before any mail is written.
                Answer(Press("Cancel"));
                Click("btn_watermark");
            });
            Assert.Equal(new[] { "Multilining watermark with a fontsize less than 10 might lead to undesirable system performance. Would you like to continue?" }, messages);
            Assert.Empty(Mails("Inbox"));
        }
    }
}
