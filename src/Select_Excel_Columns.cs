using System;
using System.Windows.Forms;

namespace TunaWatermarkOutlookAddIn2007
{
    public partial class Select_Excel_Columns : Form
    {
        // The mail merge fields of slots 1 to 15, labelled as in the Salutation list
        private static readonly string[] FIELDS = { "First Name", "Last Name", "Full Name", "Email Address", "Company Name",
            "UDF #1", "UDF #2", "UDF #3", "UDF #4", "UDF #5", "UDF #6", "UDF #7", "UDF #8", "UDF #9", "UDF #10" };

        // The 1-based spreadsheet column chosen for each slot, 0 for none; filled by OK
        public int[] selectedColumns = new int[Constants.LIST_SIZE];

        private ComboBox[] columnLists = new ComboBox[Constants.LIST_SIZE];

        public Select_Excel_Columns(string[] columnNames, int[] columnsChosen)
        {
            InitializeComponent();

            for (int slot = 1; slot < Constants.LIST_SIZE; slot++)
            {
                Label fieldLabel = new Label();
                fieldLabel.AutoSize = true;
                fieldLabel.Text = FIELDS[slot - 1];

                // The blank first choice stands for no column, so each choice's index is its
                // column number.
                columnLists[slot] = new ComboBox();
                columnLists[slot].Name = FIELDS[slot - 1];
                columnLists[slot].DropDownStyle = ComboBoxStyle.DropDownList;
                columnLists[slot].Items.Add("");
                columnLists[slot].Items.AddRange(columnNames);
                columnLists[slot].SelectedIndex = (columnsChosen[slot] <= columnNames.Length) ? columnsChosen[slot] : Constants.ZERO;

                tableLayoutPanelColumns.Controls.Add(fieldLabel);
                tableLayoutPanelColumns.Controls.Add(columnLists[slot]);
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            for (int slot = 1; slot < Constants.LIST_SIZE; slot++)
            {
                selectedColumns[slot] = columnLists[slot].SelectedIndex;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
