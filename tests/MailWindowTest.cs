/*
 * Base class for the mail window tests. It starts one background STA thread that runs a Windows
 * Forms message loop and loads the add-in on that thread once. Each test instance gets a fresh
 * working folder with a two-entry address book and a new mail window. Every control access goes
 * through Do, which hands an action to that thread and waits for it. A modal dialog blocks the
 * action until it closes, so timers started by Answer before the click close each dialog. Helpers
 * make PDFs and workbooks in the folder and read back the copies, page content and .eml mails that
 * the add-in leaves there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Office.Tools.Outlook;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TunaWatermarkOutlookAddIn2007.Tests
{
    /// <summary>
    /// A new mail's window of the stand-in Outlook with the add-in loaded, in a working folder of
    /// its own; the add-in is loaded once a process, on one UI thread shared by all tests.
    /// </summary>
    public abstract class MailWindowTest : IDisposable
    {
        /// <summary>
        /// Hidden control whose handle ties BeginInvoke to the UI thread; only the static
        /// constructor sets it.
        /// </summary>
        private static Control ui;
        /// <summary>
        /// Only constructors read and set this, on the test thread; this is sound only because test
        /// parallelization is disabled for the assembly.
        /// </summary>
        private static bool loaded;
        /// <summary>
        /// Timers that Answer starts during the current Do. Do disposes all of them when its action
        /// ends, so no leftover answer reaches a later action's dialogs.
        /// </summary>
        private static readonly List<System.Windows.Forms.Timer> answering = new List<System.Windows.Forms.Timer>();
        /// <summary>
        /// A new GUID per test instance keeps the working folders of different tests apart.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "watermark-test-" + Guid.NewGuid());
        /// <summary>
        /// Texts of the message boxes closed through Press, in the order they were closed.
        /// </summary>
        protected readonly List<string> messages = new List<string>();
        protected Form window;

        static MailWindowTest()
        {
            // The UI thread must not touch this class's static fields before this constructor ends.
            ManualResetEvent ready = new ManualResetEvent(false);
            // Assigned on the UI thread and read here only after ready is set, so the write is
            // complete before the read.
            Control control = null;
            Thread thread = new Thread(() =>
            {
                control = new Control();
                // Creating the handle here binds the control to this thread, so later BeginInvoke
                // calls run on it.
                control.CreateControl();
                ready.Set();
                // Run with no form keeps the message loop going for the life of the process.
                System.Windows.Forms.Application.Run();
            });
            // A background thread does not keep the test process alive once the tests finish.
            thread.IsBackground = true;
            // Windows Forms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            ui = control;
        }

        protected static readonly string[] DefaultProfile = { "true", "true", "false", "5", "45", "36", "Light Gray", "helvetica-bold", "Middle Center", "true", "null", "null", "null", "null", "null", "true" };

        protected MailWindowTest()
        {
            // Only the first test instance loads the add-in; later instances reuse it for the rest
            // of the process.
            if (!loaded)
            {
                Do(() => Host.LoadAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TunaWatermarkOutlookAddIn2007.dll")));
                loaded = true;
            }
            Directory.CreateDirectory(Path.Combine(folder, "Mailbox"));
            // Each line holds a name, an address and a company separated by tabs. RunTests expects
            // Ann Lee's company, Acme, to appear in stamps.
            File.WriteAllLines(Path.Combine(folder, "Mailbox", "Address Book.txt"), new[] { "Ann Lee\tann@mail.example\tAcme", "Bob Roe\tbob@mail.example\tBeta" });
            Restart();
        }

        public void Dispose()
        {
            // The window must be closed on the UI thread that created it.
            Do(() => window.Close());
        }

        /// <summary>Closes the mail window and opens a new one in the same working folder.</summary>
        protected void Restart()
        {
            Do(() =>
            {
                // Closing the old window first means only one mail window is open at a time.
                if (window != null) window.Close();
                // The folder becomes the current directory before the window opens, so relative
                // paths used while it is open resolve inside this test's folder.
                Environment.CurrentDirectory = folder;
                window = Host.OpenNewMail();
            });
        }

        /// <summary>Runs the action on the UI thread; a dialog left open past a minute is cancelled.</summary>
        protected static void Do(Action action)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // BeginInvoke rather than Invoke, so the test thread can still time out while the
            // action is blocked in a modal dialog.
            ui.BeginInvoke((MethodInvoker)(() =>
            {
                // The exception is caught on the UI thread and rethrown on the test thread, so a
                // failed assertion fails the test instead of the message loop.
                try { action(); }
                catch (Exception e) { error = e; }
                finally
                {
                    // Timers are disposed on the thread that created them, and any answers still
                    // queued are dropped with them.
                    answering.ForEach(timer => timer.Dispose());
                    answering.Clear();
                    done.Set();
                }
            }));
            // A minute without a return means a dialog is waiting for an answer that no timer
            // gave.
            if (!done.WaitOne(TimeSpan.FromMinutes(1)))
            {
                string left = "";
                ui.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (Form dialog in OpenDialogs())
                    {
                        // GetField returns null for a dialog without msgbox_text, and the ?. then
                        // adds an empty text, so the timeout message still names every open
                        // dialog.
                        left += " [" + dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) + "]";
                        // Setting DialogResult closes a modal form, which lets the blocked action
                        // return.
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }));
                // The wait lets the action unwind and set done before the error is thrown; by then
                // left holds the dialogs found.
                done.WaitOne(TimeSpan.FromSeconds(30));
                throw new TimeoutException("A dialog was left unanswered:" + left);
            }
            // Capture keeps the original stack trace when the exception is rethrown.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        protected T Find<T>(string name) where T : Control
        {
            // Searches all nested controls; Single throws if the name is missing or used twice,
            // which exposes a wrong name at once.
            return (T)window.Controls.Find(name, true).Single();
        }

        protected void Click(string button) { Find<Button>(button).PerformClick(); }
        protected void Tick(string checkBox, bool value) { Find<CheckBox>(checkBox).Checked = value; }
        protected void Type(string box, string text) { Find<Control>(box).Text = text; }
        protected string Text(string box) { return Find<Control>(box).Text; }
        protected bool Checked(string checkBox) { return Find<CheckBox>(checkBox).Checked; }

        /// <summary>A user's choice in a list.</summary>
        protected void Choose(string list, string label)
        {
            ComboBox comboBox = Find<ComboBox>(list);
            // Setting SelectedIndex raises the same change events a user's pick does. An unknown
            // label gives -1, which clears the selection.
            comboBox.SelectedIndex = comboBox.FindStringExact(label);
        }

        protected string[] Items(string list)
        {
            return Find<ComboBox>(list).Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        private static IEnumerable<Form> OpenDialogs()
        {
            // Only modal forms count, so the mail window itself is never answered. ToList takes a
            // snapshot, so closing a dialog later does not disturb any enumeration.
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList();
        }

        /// <summary>Answers the next dialogs, one answer each, as they open.</summary>
        protected void Answer(params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // Dialogs already open when Answer is called are marked answered, so only dialogs
            // opened afterwards receive these answers.
            HashSet<Form> answered = new HashSet<Form>(OpenDialogs());
            // A Forms timer ticks on the UI thread, including inside a modal dialog's own message
            // loop, which is how it reaches a dialog that blocks the action.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            answering.Add(timer);
            timer.Tick += (sender, e) =>
            {
                // The newest visible unanswered modal form is taken, so a dialog opened from
                // another dialog is answered before its parent.
                Form dialog = OpenDialogs().LastOrDefault(form => form.Visible && !answered.Contains(form));
                if (dialog == null) return;
                answered.Add(dialog);
                Action<Form> answer = queue.Dequeue();
                // The timer stops once its last answer is taken and before that answer runs. For
                // example, Answer(Press("OK"), Press("OK")) before two clicks closes exactly those
                // two boxes, and any dialog opened by the final answer is left for a later Answer.
                if (queue.Count == 0) timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>A dialog closed with the named button; a message box's text is noted in messages.</summary>
        protected Action<Form> Press(string button)
        {
            return dialog =>
            {
                // Message boxes keep their text in the private msgbox_text field; any form without
                // that field adds nothing to messages.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null) messages.Add((string)text.GetValue(dialog));
                // First throws if the dialog has no button with that text, so a wrong label fails
                // the test.
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
        }

        /// <summary>A file dialog given the file name(s) and confirmed with Open or Save.</summary>
        protected static Action<Form> FileName(string names)
        {
            return dialog =>
            {
                // The names go into the dialog's editable combo box. Quoted names separated by
                // spaces, as AddFiles builds them, pick several files at once.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = names;
                // The first Open or Save button is clicked, so the same helper answers both open
                // and save dialogs.
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>Outlook's folder picker, given the mailbox folder to pick.</summary>
        protected static Action<Form> PickFolder(string name)
        {
            return dialog =>
            {
                ListBox folders = (ListBox)dialog.Controls.Find("folders", true).Single();
                folders.SelectedItem = name;
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
        }

        /// <summary>The add-in's copy of an added file, or of its preview.</summary>
        protected string CopyFiles(string name)
        {
            // Path.Combine keeps only the second part when that part is rooted, so the folder
            // prefix takes effect only where a C:\ path is not rooted.
            return Path.Combine(folder, "C:\\TunaWatermark\\File Copies\\" + name);
        }

        /// <summary>Adds PDFs of one page each, made in the working folder, through Add File(s).</summary>
        protected void AddFiles(params string[] names)
        {
            // Each page's text names its file, so no two files made here have the same bytes.
            foreach (string name in names) MakePdf(name, "Page of " + name);
            Do(() =>
            {
                // Full paths, each quoted and joined by spaces, so a single answer adds every
                // file.
                Answer(FileName(string.Join(" ", names.Select(name => "\"" + Path.Combine(folder, name) + "\""))));
                Click("btn_AddFiles");
            });
        }

        protected void MakePdf(string name, string text)
        {
            Document document = new Document();
            // The writer is bound to the document, and closing the document also ends the file
            // stream.
            PdfWriter.GetInstance(document, new FileStream(Path.Combine(folder, name), FileMode.Create));
            document.Open();
            document.Add(new Paragraph(text));
            document.Close();
        }

        /// <summary>A PDF that needs the user password to be opened, or with none only the owner's to be changed.</summary>
        protected static byte[] EncryptedPdf(string userPassword = "user")
        {
            MemoryStream pdf = new MemoryStream();
            Document document = new Document();
            // 128-bit encryption with no permission bits set. A null user password lets any reader
            // open the file, which the tests use for a file that opens but may not be changed.
            PdfWriter.GetInstance(document, pdf).SetEncryption(PdfWriter.STRENGTH128BITS, userPassword, "owner", 0);
            document.Open();
            document.Add(new Paragraph("secret"));
            document.Close();
            return pdf.ToArray();
        }

        /// <summary>A PDF whose second page, 400 by 300, is smaller than its first, an A4 page.</summary>
        protected static byte[] PdfOfTwoPageSizes()
        {
            MemoryStream pdf = new MemoryStream();
            Document document = new Document(PageSize.A4);
            PdfWriter.GetInstance(document, pdf);
            document.Open();
            document.Add(new Paragraph("large"));
            // A new page size applies only from the next page, so NewPage is needed after it for
            // the second page to be 400 by 300.
            document.SetPageSize(new iTextSharp.text.Rectangle(400, 300));
            document.NewPage();
            document.Add(new Paragraph("small"));
            document.Close();
            return pdf.ToArray();
        }

        /// <summary>The content stream of one page of a PDF.</summary>
        protected static string PageContent(byte[] pdf, int page)
        {
            // Page numbers start at 1. A single-byte code page turns each byte of the stream into
            // one char, so operators such as Tm can be matched as text.
            return Encoding.GetEncoding(1252).GetString(new PdfReader(pdf).GetPageContent(page));
        }

        /// <summary>The text drawn on a PDF's pages, as its content streams hold it.</summary>
        protected static string PdfText(byte[] pdf)
        {
            PdfReader reader = new PdfReader(pdf);
            // Joins the content of pages 1 to NumberOfPages in order, with nothing between pages.
            return string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(page => Encoding.GetEncoding(1252).GetString(reader.GetPageContent(page))));
        }

        /// <summary>A workbook of one sheet with these rows; a number stays a number, null is an empty cell.</summary>
        protected void MakeWorkbook(string name, params object[][] rows)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string relationships = "http://schemas.openxmlformats.org/package/2006/relationships";
            const string officeDocument = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // Row r becomes row r+1, and column c becomes the letter 'A'+c, so only the first 26
            // columns get correct names. Strings become inline strings, and any other non-null
            // value is written through ToString as a <v>. For example, 1001 at index 5 of rows[1]
            // becomes <c r="F2"><v>1001</v></c>.
            string sheet = string.Concat(rows.Select((row, r) => "<row r=\"" + (r + 1) + "\">" + string.Concat(row.Select((cell, c) =>
                cell == null ? "" : "<c r=\"" + (char)('A' + c) + (r + 1) + "\"" + (cell is string ? " t=\"inlineStr\"><is><t>" + cell + "</t></is>" : "><v>" + cell + "</v>") + "</c>")) + "</row>"));
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, name), ZipArchiveMode.Create))
            {
                // The minimum parts a workbook needs: content types, the package relationship to
                // the workbook, the workbook with one sheet, its relationship to the sheet, and
                // the sheet's data.
                Dictionary<string, string> parts = new Dictionary<string, string>
                {
                    { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                    { "_rels/.rels", "<Relationships xmlns=\"" + relationships + "\"><Relationship Id=\"rId1\" Type=\"" + officeDocument + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                    { "xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + officeDocument + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                    { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + relationships + "\"><Relationship Id=\"rId1\" Type=\"" + officeDocument + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                    { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + sheet + "</sheetData></worksheet>" },
                };
                foreach (KeyValuePair<string, string> part in parts)
                {
                    // Create mode allows only one open entry at a time, so each writer is
                    // disposed, which flushes its entry, before the next entry is made.
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(part.Key).Open())) writer.Write(part.Value);
                }
            }
        }

        /// <summary>A mail the stand-in Outlook wrote as an .eml file: its headers, body and attachments.</summary>
        protected class Mail
        {
            public string To, Subject, Body;
            public Dictionary<string, byte[]> Attachments = new Dictionary<string, byte[]>();
        }

        protected List<Mail> Mails(string mailboxFolder)
        {
            string path = Path.Combine(folder, "Mailbox", mailboxFolder);
            // A mailbox folder that was never written to reads as no mails, so tests can assert
            // that it is empty.
            if (!Directory.Exists(path)) return new List<Mail>();
            // Sorted by To, so tests can index mails by recipient whatever order the files are
            // listed in.
            return Directory.GetFiles(path, "*.eml").Select(file => ReadMail(File.ReadAllText(file))).OrderBy(mail => mail.To).ToList();
        }

        private static Mail ReadMail(string eml)
        {
            Mail mail = new Mail();
            // The boundary is the text after boundary= in Content-Type, with quotes, spaces and a
            // semicolon trimmed; a header without it makes the [1] throw.
            string boundary = Header(eml, "Content-Type").Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"', ' ', ';');
            mail.To = Header(eml, "To");
            mail.Subject = Header(eml, "Subject");
            // Splitting on --boundary: the piece before the first marker holds the headers and is
            // skipped, and the piece that starts with -- follows the closing marker and is
            // dropped.
            foreach (string part in eml.Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1).Where(part => !part.StartsWith("--")))
            {
                // A blank line ends each part's headers, and the content is trimmed of the line
                // breaks around it.
                int split = part.IndexOf("\r\n\r\n");
                string headers = part.Substring(0, split), content = part.Substring(split + 4).Trim();
                // The word base64 anywhere in a part's headers marks base64 content; every other
                // part is read as UTF-8 text.
                byte[] bytes = headers.Contains("base64") ? Convert.FromBase64String(content) : Encoding.UTF8.GetBytes(content);
                // The first name= value, cut at a line break or semicolon and stripped of quotes,
                // names an attachment. A part without one is the body, and if there are several
                // such parts the last one wins.
                string name = headers.Split(new[] { "name=" }, StringSplitOptions.None).Skip(1).Select(n => n.Split('\r', ';')[0].Trim('"')).FirstOrDefault();
                if (name == null) mail.Body = Encoding.UTF8.GetString(bytes);
                else mail.Attachments[name] = bytes;
            }
            return mail;
        }

        private static string Header(string eml, string name)
        {
            // Takes the first line that starts with the name and ': '. A header folded over
            // several lines yields only its first line, and a missing header throws.
            return eml.Split(new[] { "\r\n" }, StringSplitOptions.None).First(line => line.StartsWith(name + ": ")).Substring(name.Length + 2);
        }
    }
}
