using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TunaWatermarkOutlookAddIn2007
{
    public partial class Select_Excel_Columns : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelColumns;
        private Button btn_ok;
        private Button btn_cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelColumns = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tableLayoutPanelColumns
            // 
            this.tableLayoutPanelColumns.AutoSize = true;
            this.tableLayoutPanelColumns.ColumnCount = 2;
            this.tableLayoutPanelColumns.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelColumns.Name = "tableLayoutPanelColumns";
            this.tableLayoutPanelColumns.Size = new System.Drawing.Size(260, 405);
            this.tableLayoutPanelColumns.TabIndex = 0;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(116, 430);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(197, 430);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "Cancel";
            // 
            // Select_Excel_Columns
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(284, 465);
            this.Controls.Add(this.tableLayoutPanelColumns);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Select_Excel_Columns";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Excel Columns";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
