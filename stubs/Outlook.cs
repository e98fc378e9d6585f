// Stand-in for Outlook (Microsoft.Office.Interop.Outlook): a new mail's window (the ribbon, To,
// Subject and a body box that is the Word editor), mail items, recipients resolved through an
// address book, and a mailbox whose folders are folders on disk. A mail saved into a folder or
// sent is written there as an .eml file with its attachments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlEditorType { olEditorWord = 4 }

    public enum OlBodyFormat { olFormatHTML = 2 }

    /// <summary>
    /// The mailbox: the folder named by the setting OUTLOOK_MAILBOX ("Mailbox" in the working
    /// folder by default). Its folders are Outlook's folders; its file "Address Book.txt" holds an
    /// entry a line: name, e-mail and company, tab-separated. Mail goes out from OUTLOOK_ACCOUNT.
    /// </summary>
    internal static class Mailbox
    {
        internal static string Root
        {
            get { return Environment.GetEnvironmentVariable("OUTLOOK_MAILBOX") ?? "Mailbox"; }
        }

        internal static string Folder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
        }

        /// <summary>The address book's entry with this name or e-mail, or null.</summary>
        internal static string[] Find(string nameOrAddress)
        {
            string book = Path.Combine(Root, "Address Book.txt");
            return !File.Exists(book) ? null : File.ReadAllLines(book).Select(line => line.Split('\t'))
                .FirstOrDefault(entry => entry.Take(2).Any(field => string.Equals(field.Trim(), nameOrAddress, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Writes the mail into the folder as an .eml file and gives its path.</summary>
        internal static string Write(MailItem mail, string folder)
        {
            string pickup = Directory.CreateDirectory(Path.Combine(folder, Guid.NewGuid().ToString())).FullName;
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = pickup })
            {
                message.From = new MailAddress(Environment.GetEnvironmentVariable("OUTLOOK_ACCOUNT") ?? "user@localhost");
                mail.Recipients.ResolveAll();
                foreach (Recipient recipient in mail.Recipients)
                {
                    message.To.Add(recipient.Address);
                }
                message.Subject = mail.Subject;
                message.Body = mail.HTMLBody;
                message.IsBodyHtml = mail.BodyFormat == OlBodyFormat.olFormatHTML;
                foreach (KeyValuePair<string, byte[]> attachment in mail.Attachments.Files)
                {
                    message.Attachments.Add(new Attachment(new MemoryStream(attachment.Value), attachment.Key));
                }
                client.Send(message);
            }
            string written = Directory.GetFiles(pickup).Single();
            string eml = Path.Combine(folder, Path.GetFileName(written));
            File.Move(written, eml);
            Directory.Delete(pickup);
            return eml;
        }
    }

    public class Application
    {
        private readonly List<Inspector> inspectors = new List<Inspector>();

        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }

        /// <summary>The mail window opened last of those still open.</summary>
        public Inspector ActiveInspector()
        {
            return inspectors.LastOrDefault();
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }

        internal Inspector OpenInspector(MailItem mailItem)
        {
            Inspector inspector = mailItem.GetInspector;
            inspectors.Add(inspector);
            inspector.Window.FormClosed += delegate { inspectors.Remove(inspector); };
            return inspector;
        }
    }

    public class Explorer { }

    public class NameSpace
    {
        /// <summary>Lets the user pick one of the mailbox's folders; null on Cancel.</summary>
        public MAPIFolder PickFolder()
        {
            foreach (string name in new[] { "Inbox", "Drafts", "Sent Items" })
            {
                Mailbox.Folder(name);
            }
            using (Form dialog = new Form { Text = "Select Folder", ClientSize = new System.Drawing.Size(260, 240), StartPosition = FormStartPosition.CenterScreen })
            {
                ListBox folders = new ListBox { Name = "folders", Dock = DockStyle.Fill };
                folders.Items.AddRange(Directory.GetDirectories(Mailbox.Root).Select(Path.GetFileName).OrderBy(name => name).ToArray<object>());
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                dialog.Controls.AddRange(new Control[] { folders, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog() != DialogResult.OK || folders.SelectedItem == null)
                {
                    return null;
                }
                return new MAPIFolder(Mailbox.Folder((string)folders.SelectedItem));
            }
        }
    }

    public class MAPIFolder
    {
        internal readonly string Path;

        internal MAPIFolder(string path)
        {
            Path = path;
        }
    }

    /// <summary>A mail's window: the ribbon's tabs above To, Subject and the body.</summary>
    public class Inspector
    {
        // Narrower than the groups, which the ribbon scrolls, so that the window and its scroll
        // bar fit a screen 1280 pixels wide, xvfb-run's own.
        internal readonly Form Window = new Form { Text = "Untitled - Message", ClientSize = new System.Drawing.Size(1200, 650) };
        internal readonly TabControl Ribbon = new TabControl { Dock = DockStyle.Top, Height = 370 };
        private readonly MailItem mailItem;

        internal Inspector(MailItem mailItem)
        {
            this.mailItem = mailItem;
            TableLayoutPanel header = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            header.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            header.Controls.AddRange(new Control[] { new Label { Text = "To...", AutoSize = true }, mailItem.ToBox, new Label { Text = "Subject:", AutoSize = true }, mailItem.SubjectBox });
            Window.Controls.AddRange(new Control[] { mailItem.BodyBox, header, Ribbon });
        }

        public object CurrentItem
        {
            get { return mailItem; }
        }

        public OlEditorType EditorType
        {
            get { return OlEditorType.olEditorWord; }
        }

        public object WordEditor
        {
            get { return new Word.Document(mailItem.BodyBox); }
        }
    }

    public class MailItem
    {
        internal readonly TextBox ToBox = new TextBox { Name = "To", Dock = DockStyle.Fill };
        internal readonly TextBox SubjectBox = new TextBox { Name = "Subject", Dock = DockStyle.Fill };
        internal readonly TextBox BodyBox = new TextBox { Name = "Body", Multiline = true, Dock = DockStyle.Fill };
        private Inspector inspector;
        private Recipients recipients;
        private string savedFile;

        public MailItem()
        {
            BodyFormat = OlBodyFormat.olFormatHTML;
            Attachments = new Attachments();
        }

        public string To
        {
            get { return ToBox.Text; }
            set { ToBox.Text = value; }
        }

        public string Subject
        {
            get { return SubjectBox.Text; }
            set { SubjectBox.Text = value; }
        }

        /// <summary>The body box holds the body as it is.</summary>
        public string HTMLBody
        {
            get { return BodyBox.Text; }
            set { BodyBox.Text = value; }
        }

        public OlBodyFormat BodyFormat { get; set; }
        public Attachments Attachments { get; private set; }

        /// <summary>The recipients on the To line, "; "-separated.</summary>
        public Recipients Recipients
        {
            get
            {
                if (recipients == null || recipients.To != To)
                {
                    recipients = new Recipients(To);
                }
                return recipients;
            }
        }

        public Inspector GetInspector
        {
            get { return inspector ?? (inspector = new Inspector(this)); }
        }

        /// <summary>Saves the mail, unsent, into the mailbox's Drafts folder.</summary>
        public void Save()
        {
            if (savedFile != null)
            {
                File.Delete(savedFile);
            }
            savedFile = Mailbox.Write(this, Mailbox.Folder("Drafts"));
        }

        public object Move(MAPIFolder destinationFolder)
        {
            if (savedFile == null)
            {
                Save();
            }
            string moved = Path.Combine(destinationFolder.Path, Path.GetFileName(savedFile));
            File.Move(savedFile, moved);
            savedFile = moved;
            return this;
        }

        /// <summary>Sends the mail: it goes into the mailbox's Sent Items folder.</summary>
        public void Send()
        {
            Mailbox.Write(this, Mailbox.Folder("Sent Items"));
        }
    }

    public class Attachments
    {
        // Each file's name and content, taken when it is attached.
        internal readonly List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();

        /// <summary>Attaches the file under its own name (the add-in's paths use '\').</summary>
        public void Add(string source)
        {
            Files.Add(new KeyValuePair<string, byte[]>(source.Substring(source.LastIndexOfAny(new[] { '\\', '/' }) + 1), File.ReadAllBytes(source)));
        }
    }

    public class Recipients : IEnumerable
    {
        internal readonly string To;
        private readonly List<Recipient> list;

        internal Recipients(string to)
        {
            To = to;
            list = to.Split(';').Select(name => name.Trim()).Where(name => name.Length > 0).Select(name => new Recipient(name)).ToList();
        }

        /// <summary>Finds each recipient in the address book; an e-mail address stands for itself.</summary>
        public bool ResolveAll()
        {
            list.ForEach(recipient => recipient.Resolve());
            return list.All(recipient => recipient.Address != null);
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Recipient
    {
        internal Recipient(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string Address { get; private set; }
        public AddressEntry AddressEntry { get; private set; }

        internal void Resolve()
        {
            string[] entry = Mailbox.Find(Name);
            if (entry != null)
            {
                Name = entry[0].Trim();
                Address = entry[1].Trim();
            }
            else if (Name.Contains("@"))
            {
                Address = Name;
            }
            AddressEntry = new AddressEntry(entry);
        }
    }

    public class AddressEntry
    {
        private readonly string[] entry;

        internal AddressEntry(string[] entry)
        {
            this.entry = entry;
        }

        /// <summary>The address book's contact behind the entry, or null for an address typed out.</summary>
        public ContactItem GetContact()
        {
            return entry == null ? null : new ContactItem { CompanyName = entry.Length > 2 ? entry[2].Trim() : "" };
        }
    }

    public class ContactItem
    {
        public string CompanyName { get; internal set; }
    }
}
