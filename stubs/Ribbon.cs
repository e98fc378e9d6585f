// Stand-in for the Office ribbon runtime (Microsoft.Office.Tools.Ribbon and the one enum of
// Microsoft.Office.Core the designer sets): each ribbon control is drawn as a plain WinForms
// control in the mail window. A user's click or choice raises the ribbon's event; a value set by
// the add-in's code shows in the window and raises nothing, as in Office.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeLarge = 1 }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonUIEventArgs : EventArgs { }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }
        public RibbonComboBox CreateRibbonComboBox() { return new RibbonComboBox(); }
        public RibbonDropDown CreateRibbonDropDown() { return new RibbonDropDown(); }
        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
    }

    /// <summary>A ribbon of the add-in: the host sets its window (Context) and raises Load.</summary>
    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        /// <summary>
        /// In Office, RibbonType decides which kinds of window show the ribbon. Here it is only
        /// stored: the host puts every ribbon of the add-in on each new mail's window.
        /// </summary>
        public string RibbonType { get; set; }
        public object Context { get; internal set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        internal void OnLoad()
        {
            if (Load != null) Load(this, new RibbonUIEventArgs());
        }
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        private object context;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>The add-in's ribbons of one window only.</summary>
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase
        {
            T collection = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { factory }, null);
            collection.context = context;
            return collection;
        }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return factory.Ribbons.OfType<T>().FirstOrDefault(ribbon => context == null || ribbon.Context == context);
        }
    }

    /// <summary>A control drawn in the window; Control is what the window shows of it.</summary>
    public abstract class RibbonControl
    {
        internal readonly Control Control;
        protected readonly Control Input;
        private readonly Label caption;
        // Set while the add-in's code changes a value, so that no event is raised for it.
        protected bool setByCode;

        protected RibbonControl(Control input, bool labelled)
        {
            Input = input;
            Control = input;
            if (labelled)
            {
                caption = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
                FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
                panel.Controls.Add(caption);
                panel.Controls.Add(input);
                Control = panel;
            }
        }

        public string Name { get { return Input.Name; } set { Input.Name = value; } }
        public bool Enabled { get { return Control.Enabled; } set { Control.Enabled = value; } }
        /// <summary>
        /// SizeString and ScreenTip are only stored. In Office, a screen tip shows when the pointer
        /// rests on the control, and the size string sets the control's width; here neither changes
        /// the drawn control.
        /// </summary>
        public string SizeString { get; set; }
        public string ScreenTip { get; set; }

        public string Label
        {
            get { return caption != null ? caption.Text : Input.Text; }
            set { if (caption != null) caption.Text = value; else Input.Text = value; }
        }

        internal void SetByCode(Action change)
        {
            setByCode = true;
            try { change(); }
            finally { setByCode = false; }
        }
    }

    /// <summary>Adds each ribbon control put into a tab or group to the panel that draws it.</summary>
    public class RibbonControlCollection<T> : Collection<T> where T : RibbonControl
    {
        private readonly Control panel;

        internal RibbonControlCollection(Control panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            panel.Controls.Add(item.Control);
        }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonTab() : base(new TabPage(), false)
        {
            FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            Control.Controls.Add(groups);
            Groups = new RibbonControlCollection<RibbonGroup>(groups);
        }

        public IList<RibbonGroup> Groups { get; private set; }
        public void SuspendLayout() { Control.SuspendLayout(); }
        public void ResumeLayout(bool performLayout) { Control.ResumeLayout(performLayout); }
        public void PerformLayout() { Control.PerformLayout(); }
    }

    public class RibbonGroup : RibbonControl
    {
        public RibbonGroup() : base(new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink }, false)
        {
            FlowLayoutPanel items = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Location = new System.Drawing.Point(3, 16) };
            Control.Controls.Add(items);
            Items = new RibbonControlCollection<RibbonControl>(items);
        }

        public IList<RibbonControl> Items { get; private set; }
        public void SuspendLayout() { Control.SuspendLayout(); }
        public void ResumeLayout(bool performLayout) { Control.ResumeLayout(performLayout); }
        public void PerformLayout() { Control.PerformLayout(); }
    }

    public class RibbonButton : RibbonControl
    {
        public RibbonButton() : base(new Button { AutoSize = true }, false)
        {
            Input.Click += delegate { if (Click != null) Click(this, new RibbonControlEventArgs()); };
        }

        public event RibbonControlEventHandler Click;
        /// <summary>
        /// ControlSize, ImageName, OfficeImageId and ShowImage are only stored. In Office they set
        /// the button's size and picture, but here the button always shows its label as text.
        /// </summary>
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public string ImageName { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
    }

    public class RibbonCheckBox : RibbonControl
    {
        public RibbonCheckBox() : base(new CheckBox { AutoSize = true }, false)
        {
            ((CheckBox)Input).CheckedChanged += delegate { if (!setByCode && Click != null) Click(this, new RibbonControlEventArgs()); };
        }

        public event RibbonControlEventHandler Click;

        public bool Checked
        {
            get { return ((CheckBox)Input).Checked; }
            set { SetByCode(() => ((CheckBox)Input).Checked = value); }
        }
    }

    public class RibbonSeparator : RibbonControl
    {
        public RibbonSeparator() : base(new Label { BorderStyle = BorderStyle.Fixed3D, Height = 2, Width = 100 }, false) { }
    }

    public class RibbonEditBox : RibbonControl
    {
        public RibbonEditBox() : base(new TextBox { Width = 60 }, true) { }

        public string Text
        {
            get { return Input.Text; }
            set { Input.Text = value; }
        }
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }

    /// <summary>The items of a combo box or drop-down, kept in step with the list it draws; adding
    /// or removing them is the code's doing, whatever it does to the selection.</summary>
    public class RibbonDropDownItemCollection : Collection<RibbonDropDownItem>
    {
        private readonly RibbonControl owner;
        private readonly ComboBox list;

        internal RibbonDropDownItemCollection(RibbonControl owner, ComboBox list)
        {
            this.owner = owner;
            this.list = list;
        }

        protected override void InsertItem(int index, RibbonDropDownItem item)
        {
            base.InsertItem(index, item);
            owner.SetByCode(() =>
            {
                list.Items.Insert(index, item);
                // A drop-down list starts with its first item selected.
                if (list.DropDownStyle == ComboBoxStyle.DropDownList && Count == 1)
                {
                    list.SelectedIndex = 0;
                }
            });
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.SetByCode(() => list.Items.RemoveAt(index));
        }
    }

    public class RibbonComboBox : RibbonControl
    {
        // The text as the user typed or chose it, or as the code set it: a WinForms combo box
        // would turn text that matches an item but for case into that item's text.
        private string text;

        public RibbonComboBox() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 110 }, true)
        {
            Items = new RibbonDropDownItemCollection(this, (ComboBox)Input);
            Input.TextChanged += delegate { text = Input.Text; };
        }

        public IList<RibbonDropDownItem> Items { get; private set; }

        public string Text
        {
            get { return text; }
            set
            {
                Input.Text = value;
                text = value;
            }
        }
    }

    public class RibbonDropDown : RibbonControl
    {
        private readonly ComboBox list;

        public RibbonDropDown() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 }, true)
        {
            list = (ComboBox)Input;
            Items = new RibbonDropDownItemCollection(this, list);
            list.SelectedIndexChanged += delegate { if (!setByCode && SelectionChanged != null) SelectionChanged(this, new RibbonControlEventArgs()); };
        }

        public event RibbonControlEventHandler SelectionChanged;
        public IList<RibbonDropDownItem> Items { get; private set; }

        public int SelectedItemIndex
        {
            get { return list.SelectedIndex; }
            set { SetByCode(() => list.SelectedIndex = value); }
        }

        public RibbonDropDownItem SelectedItem
        {
            get { return (RibbonDropDownItem)list.SelectedItem; }
            set { SetByCode(() => list.SelectedItem = value); }
        }
    }
}
