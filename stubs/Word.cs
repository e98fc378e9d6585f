// Stand-in for Word (Microsoft.Office.Interop.Word) as Outlook's mail editor: the document is the
// mail window's body box, with one window whose selection is the box's cursor.
using System.Collections;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        private readonly TextBox body;

        internal Document(TextBox body)
        {
            this.body = body;
        }

        public Windows Windows
        {
            get { return new Windows(new Window(new Selection(body))); }
        }
    }

    public class Windows : IEnumerable
    {
        private readonly Window window;

        internal Windows(Window window)
        {
            this.window = window;
        }

        public IEnumerator GetEnumerator()
        {
            yield return window;
        }
    }

    public class Window
    {
        internal Window(Selection selection)
        {
            Selection = selection;
        }

        public Selection Selection { get; private set; }
    }

    public class Selection
    {
        private readonly TextBox body;

        internal Selection(TextBox body)
        {
            this.body = body;
        }

        /// <summary>Inserts the text after the selection, which then takes it in too.</summary>
        public void InsertAfter(string text)
        {
            int start = body.SelectionStart;
            int end = start + body.SelectionLength;
            body.Text = body.Text.Insert(end, text);
            body.Select(start, end - start + text.Length);
        }
    }
}
