/*
 * Exercises the add-in's file list in a new mail's window: adding, switching between, removing and
 * previewing PDFs. Each test adds one-page PDFs through AddFiles, then works the window's controls
 * inside Do on the shared UI thread. Before the click that opens a dialog, it calls Answer for
 * that dialog. After Do returns and every dialog is closed, the test checks the message box texts
 * gathered in messages and the copies the add-in wrote where CopyFiles points.
 */
using System.IO;
using Xunit;

namespace TunaWatermarkOutlookAddIn2007.Tests
{
    public class FileTests : MailWindowTest
    {
        [Fact]
        public void AddFilesListsCopiesAndSelectsTheLastOne()
        {
            AddFiles("a.pdf", "b.pdf");
            Do(() =>
            {
                // The list keeps the order the names had in the file dialog, and the last file
                // added becomes the current one.
                Assert.Equal(new[] { "a.pdf", "b.pdf" }, Items("dd_fileList"));
                Assert.Equal("b.pdf", Text("dd_fileList"));
            });
            // The copy must hold the same bytes as the source made in the working folder, not just
            // exist.
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "a.pdf")), File.ReadAllBytes(CopyFiles("a.pdf")));
            Assert.True(File.Exists(CopyFiles("b.pdf")));
        }

        [Fact]
        public void EachFileKeepsItsOwnSettingsAcrossASwitch()
        {
            AddFiles("a.pdf", "b.pdf");
            Do(() =>
            {
                // These edits belong to b.pdf, the file selected after adding, so switching to
                // a.pdf must store them and load a.pdf's own values.
                Type("cbx_fontSize", "20");
                Type("cbx_FontColor", "Red");
                Type("cbx_fontType", "courier-oblique");
                Tick("chkbx_companyName", true);
                Choose("dd_fileList", "a.pdf");
                // a.pdf shows values that b.pdf's edits did not touch, which proves the settings
                // are kept per file rather than shared.
                Assert.Equal(new[] { "36", "Light Gray", "helvetica-bold" }, new[] { Text("cbx_fontSize"), Text("cbx_FontColor"), Text("cbx_fontType") });
                Assert.False(Checked("chkbx_companyName"));
                Choose("dd_fileList", "b.pdf");
                Assert.Equal(new[] { "20", "Red", "courier-oblique" }, new[] { Text("cbx_fontSize"), Text("cbx_FontColor"), Text("cbx_fontType") });
                Assert.True(Checked("chkbx_companyName"));
            });
        }

        [Fact]
        public void RemoveFileRenumbersTheRestAndSaysWhenNoneIsLeft()
        {
            AddFiles("a.pdf", "b.pdf", "c.pdf");
            Do(() =>
            {
                // Leaving a.pdf stores its settings after those of c.pdf.
                Choose("dd_fileList", "a.pdf");
                Type("cbx_FontColor", "Red");
                Choose("dd_fileList", "b.pdf");
                // Removing the selected middle file moves the selection to the file that followed
                // it.
                Click("btn_removeFiles");
                Assert.Equal(new[] { "a.pdf", "c.pdf" }, Items("dd_fileList"));
                Assert.Equal("c.pdf", Text("dd_fileList"));
                // a.pdf and c.pdf now have ids 0 and 1, their indexes, by which a switch finds them.
                Choose("dd_fileList", "a.pdf");
                Assert.Equal("Red", Text("cbx_FontColor"));
                Choose("dd_fileList", "c.pdf");
                // No dialog has opened so far, so the next two removals empty the list without a
                // message.
                Assert.Empty(messages);
                Click("btn_removeFiles");
                Click("btn_removeFiles");
                Assert.Empty(Items("dd_fileList"));
                // Only the third removal, made on an empty list, opens a message box, and this
                // Answer closes it.
                Answer(Press("OK"));
                Click("btn_removeFiles");
            });
            Assert.Equal(new[] { "Tuna Watermarking: No More Files to Remove" }, messages);
        }

        [Fact]
        public void PreviewStampsTheSelectedFileIntoACopy()
        {
            Do(() =>
            {
                // With no file added, Preview refuses with a message instead of making a copy.
                Answer(Press("OK"));
                Click("btn_preview");
            });
            Assert.Equal(new[] { "Please add file(s) for watermarking" }, messages);

            AddFiles("a.pdf");
            // Mono cannot hand the copy to a viewer (see README), which the add-in then reports.
            Do(() =>
            {
                Answer(Press("OK"));
                Click("btn_preview");
            });
            // The preview copy sits next to the other copies, named Watermark followed by the
            // file's name.
            Assert.Contains("(sample.user@mail.example )", PdfText(File.ReadAllBytes(CopyFiles("Watermarka.pdf"))));

            // Each page is stamped within its own size: Top Left sits 66 points below its top.
            File.WriteAllBytes(CopyFiles("a.pdf"), PdfOfTwoPageSizes());
            // The preview reads the replaced copy, not the source in the working folder, so this
            // run stamps the two-page file.
            Do(() =>
            {
                Tick("chkbx_firstPage", false);
                Type("cbx_position", "Top Left");
                Answer(Press("OK"));
                Click("btn_preview");
            });
            // The second page is 300 points high, so 300 - 66 gives the 234 in its text matrix; a
            // height taken from the A4 first page would give another number.
            Assert.Contains(" 30 234 Tm", PageContent(File.ReadAllBytes(CopyFiles("Watermarka.pdf")), 2));
        }

        [Fact]
        public void PreviewOfAPasswordProtectedFileSaysItCannotBeWatermarked()
        {
            AddFiles("a.pdf");
            // Writing the password-protected PDF over the copy makes Preview open a file it cannot
            // read.
            File.WriteAllBytes(CopyFiles("a.pdf"), EncryptedPdf());
            Do(() =>
            {
                Answer(Press("OK"));
                Click("btn_preview");
            });
            // A file that opens but may not be changed is refused on every try, its files released.
            File.WriteAllBytes(CopyFiles("a.pdf"), EncryptedPdf(null));
            Do(() =>
            {
                // Each refused preview opens its own message box, so two clicks need two answers.
                Answer(Press("OK"), Press("OK"));
                Click("btn_preview");
                Click("btn_preview");
            });
            // One message comes from the password-protected file and two from the unchangeable
            // one, and all three share the same opening.
            Assert.Equal(3, messages.Count);
            Assert.All(messages, message => Assert.StartsWith("Tuna Watermarking: \n This file cannot be watermarked", message));
        }
    }
}
