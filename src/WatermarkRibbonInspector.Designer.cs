namespace TunaWatermarkOutlookAddIn2007
{
    partial class WatermarkRibbonInspector : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        public WatermarkRibbonInspector()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl1 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl2 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl3 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl4 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl5 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl6 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl7 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl8 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl9 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl10 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl11 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl12 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl13 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl14 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl15 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl16 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl17 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl18 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl19 = this.Factory.CreateRibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem ribbonDropDownItemImpl20 = this.Factory.CreateRibbonDropDownItem();
            this.tab_watermark = this.Factory.CreateRibbonTab();
            this.grp_fileOptions = this.Factory.CreateRibbonGroup();
            this.dd_fileList = this.Factory.CreateRibbonDropDown();
            this.btn_AddFiles = this.Factory.CreateRibbonButton();
            this.btn_removeFiles = this.Factory.CreateRibbonButton();
            this.grp_textOptions = this.Factory.CreateRibbonGroup();
            this.chkbx_name = this.Factory.CreateRibbonCheckBox();
            this.chkbx_email = this.Factory.CreateRibbonCheckBox();
            this.chkbx_companyName = this.Factory.CreateRibbonCheckBox();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.edtbx_userText = this.Factory.CreateRibbonEditBox();
            this.edtbx_xTextCoordinate = this.Factory.CreateRibbonEditBox();
            this.edtbx_yTextCoordinate = this.Factory.CreateRibbonEditBox();
            this.grp_watermarkOptions = this.Factory.CreateRibbonGroup();
            this.cbx_Opacity = this.Factory.CreateRibbonComboBox();
            this.cbx_angle = this.Factory.CreateRibbonComboBox();
            this.cbx_fontSize = this.Factory.CreateRibbonComboBox();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.cbx_FontColor = this.Factory.CreateRibbonComboBox();
            this.cbx_fontType = this.Factory.CreateRibbonComboBox();
            this.cbx_position = this.Factory.CreateRibbonComboBox();
            this.separator3 = this.Factory.CreateRibbonSeparator();
            this.edtbx_xcoord = this.Factory.CreateRibbonEditBox();
            this.edtbx_ycoord = this.Factory.CreateRibbonEditBox();
            this.separator4 = this.Factory.CreateRibbonSeparator();
            this.chbx_foreground = this.Factory.CreateRibbonCheckBox();
            this.chkbx_firstPage = this.Factory.CreateRibbonCheckBox();
            this.grp_profiles = this.Factory.CreateRibbonGroup();
            this.dd_profiles = this.Factory.CreateRibbonDropDown();
            this.btn_save = this.Factory.CreateRibbonButton();
            this.grp_primary = this.Factory.CreateRibbonGroup();
            this.btn_preview = this.Factory.CreateRibbonButton();
            this.separator5 = this.Factory.CreateRibbonSeparator();
            this.btn_watermark = this.Factory.CreateRibbonButton();
            this.separator6 = this.Factory.CreateRibbonSeparator();
            this.btn_sendAll = this.Factory.CreateRibbonButton();
            this.grp_templates = this.Factory.CreateRibbonGroup();
            this.btn_saveTemplate = this.Factory.CreateRibbonButton();
            this.btn_loadTemplate = this.Factory.CreateRibbonButton();
            this.grp_mailMergeOptions = this.Factory.CreateRibbonGroup();
            this.chbx_mailMerge = this.Factory.CreateRibbonCheckBox();
            this.cbx_mailMergeSalutation = this.Factory.CreateRibbonDropDown();
            this.openFileDialogAddFiles = new System.Windows.Forms.OpenFileDialog();
            this.saveTemplateDialog = new System.Windows.Forms.SaveFileDialog();
            this.openTemplateDialog = new System.Windows.Forms.OpenFileDialog();
            this.openDistributionListDialog = new System.Windows.Forms.OpenFileDialog();
            this.tab_watermark.SuspendLayout();
            this.grp_fileOptions.SuspendLayout();
            this.grp_textOptions.SuspendLayout();
            this.grp_watermarkOptions.SuspendLayout();
            this.grp_profiles.SuspendLayout();
            this.grp_primary.SuspendLayout();
            this.grp_templates.SuspendLayout();
            this.grp_mailMergeOptions.SuspendLayout();
            // 
            // tab_watermark
            // 
            this.tab_watermark.Groups.Add(this.grp_fileOptions);
            this.tab_watermark.Groups.Add(this.grp_textOptions);
            this.tab_watermark.Groups.Add(this.grp_watermarkOptions);
            this.tab_watermark.Groups.Add(this.grp_profiles);
            this.tab_watermark.Groups.Add(this.grp_primary);
            this.tab_watermark.Groups.Add(this.grp_templates);
            this.tab_watermark.Groups.Add(this.grp_mailMergeOptions);
            this.tab_watermark.Label = "Watermark";
            this.tab_watermark.Name = "tab_watermark";
            // 
            // grp_fileOptions
            // 
            this.grp_fileOptions.Items.Add(this.dd_fileList);
            this.grp_fileOptions.Items.Add(this.btn_AddFiles);
            this.grp_fileOptions.Items.Add(this.btn_removeFiles);
            this.grp_fileOptions.Label = "File Options";
            this.grp_fileOptions.Name = "grp_fileOptions";
            // 
            // dd_fileList
            // 
            this.dd_fileList.Label = "List Of Files:";
            this.dd_fileList.Name = "dd_fileList";
            this.dd_fileList.SizeString = "\"Default12345\"";
            this.dd_fileList.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dd_fileList_SelectionChanged);
            // 
            // btn_AddFiles
            // 
            this.btn_AddFiles.Label = " Add File(s)";
            this.btn_AddFiles.Name = "btn_AddFiles";
            this.btn_AddFiles.OfficeImageId = "AttachMenu";
            this.btn_AddFiles.ShowImage = true;
            this.btn_AddFiles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_AddFiles_Click);
            // 
            // btn_removeFiles
            // 
            this.btn_removeFiles.ImageName = "InkDeleteAllInk";
            this.btn_removeFiles.Label = "Remove File";
            this.btn_removeFiles.Name = "btn_removeFiles";
            this.btn_removeFiles.OfficeImageId = "InkDeleteAllInk";
            this.btn_removeFiles.ShowImage = true;
            this.btn_removeFiles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_removeFiles_Click);
            // 
            // grp_textOptions
            // 
            this.grp_textOptions.Items.Add(this.chkbx_name);
            this.grp_textOptions.Items.Add(this.chkbx_email);
            this.grp_textOptions.Items.Add(this.chkbx_companyName);
            this.grp_textOptions.Items.Add(this.separator1);
            this.grp_textOptions.Items.Add(this.edtbx_userText);
            this.grp_textOptions.Items.Add(this.edtbx_xTextCoordinate);
            this.grp_textOptions.Items.Add(this.edtbx_yTextCoordinate);
            this.grp_textOptions.Label = "Text Options";
            this.grp_textOptions.Name = "grp_textOptions";
            // 
            // chkbx_name
            // 
            this.chkbx_name.Label = "Full Name";
            this.chkbx_name.Name = "chkbx_name";
            // 
            // chkbx_email
            // 
            this.chkbx_email.Label = "Email Address";
            this.chkbx_email.Name = "chkbx_email";
            // 
            // chkbx_companyName
            // 
            this.chkbx_companyName.Label = "Company Name";
            this.chkbx_companyName.Name = "chkbx_companyName";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // edtbx_userText
            // 
            this.edtbx_userText.Label = "Text";
            this.edtbx_userText.Name = "edtbx_userText";
            this.edtbx_userText.SizeString = "\"111\"";
            this.edtbx_userText.Text = null;
            // 
            // edtbx_xTextCoordinate
            // 
            this.edtbx_xTextCoordinate.Label = "X     ";
            this.edtbx_xTextCoordinate.Name = "edtbx_xTextCoordinate";
            this.edtbx_xTextCoordinate.SizeString = "\"111\"";
            this.edtbx_xTextCoordinate.Text = null;
            // 
            // edtbx_yTextCoordinate
            // 
            this.edtbx_yTextCoordinate.Label = "Y     ";
            this.edtbx_yTextCoordinate.Name = "edtbx_yTextCoordinate";
            this.edtbx_yTextCoordinate.SizeString = "\"111\"";
            this.edtbx_yTextCoordinate.Text = null;
            // 
            // grp_watermarkOptions
            // 
            this.grp_watermarkOptions.Items.Add(this.cbx_Opacity);
            this.grp_watermarkOptions.Items.Add(this.cbx_angle);
            this.grp_watermarkOptions.Items.Add(this.cbx_fontSize);
            this.grp_watermarkOptions.Items.Add(this.separator2);
            this.grp_watermarkOptions.Items.Add(this.cbx_FontColor);
            this.grp_watermarkOptions.Items.Add(this.cbx_fontType);
            this.grp_watermarkOptions.Items.Add(this.cbx_position);
            this.grp_watermarkOptions.Items.Add(this.separator3);
            this.grp_watermarkOptions.Items.Add(this.edtbx_xcoord);
            this.grp_watermarkOptions.Items.Add(this.edtbx_ycoord);
            this.grp_watermarkOptions.Items.Add(this.separator4);
            this.grp_watermarkOptions.Items.Add(this.chbx_foreground);
            this.grp_watermarkOptions.Items.Add(this.chkbx_firstPage);
            this.grp_watermarkOptions.Label = "Watermark Options";
            this.grp_watermarkOptions.Name = "grp_watermarkOptions";
            // 
            // cbx_Opacity
            // 
            this.cbx_Opacity.Label = "Opacity %";
            this.cbx_Opacity.Name = "cbx_Opacity";
            this.cbx_Opacity.SizeString = "\"11\"";
            this.cbx_Opacity.Text = null;
            // 
            // cbx_angle
            // 
            this.cbx_angle.Label = "Angle       ";
            this.cbx_angle.Name = "cbx_angle";
            this.cbx_angle.SizeString = "\"11\"";
            this.cbx_angle.Text = null;
            // 
            // cbx_fontSize
            // 
            this.cbx_fontSize.Label = "Font Size ";
            this.cbx_fontSize.Name = "cbx_fontSize";
            this.cbx_fontSize.SizeString = "\"11\"";
            this.cbx_fontSize.Text = null;
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // cbx_FontColor
            // 
            this.cbx_FontColor.Label = "Font Color";
            this.cbx_FontColor.Name = "cbx_FontColor";
            this.cbx_FontColor.SizeString = "\"WWWW\"";
            this.cbx_FontColor.Text = null;
            // 
            // cbx_fontType
            // 
            this.cbx_fontType.Label = "Font Type";
            this.cbx_fontType.Name = "cbx_fontType";
            this.cbx_fontType.SizeString = "\"WWWW\"";
            this.cbx_fontType.Text = null;
            // 
            // cbx_position
            // 
            this.cbx_position.Label = "Position    ";
            this.cbx_position.Name = "cbx_position";
            this.cbx_position.SizeString = "\"WWWW\"";
            this.cbx_position.Text = null;
            // 
            // separator3
            // 
            this.separator3.Name = "separator3";
            // 
            // edtbx_xcoord
            // 
            this.edtbx_xcoord.Label = "X";
            this.edtbx_xcoord.Name = "edtbx_xcoord";
            this.edtbx_xcoord.SizeString = "\"111\"";
            this.edtbx_xcoord.Text = null;
            // 
            // edtbx_ycoord
            // 
            this.edtbx_ycoord.Label = "Y";
            this.edtbx_ycoord.Name = "edtbx_ycoord";
            this.edtbx_ycoord.SizeString = "\"111\"";
            this.edtbx_ycoord.Text = null;
            // 
            // separator4
            // 
            this.separator4.Name = "separator4";
            // 
            // chbx_foreground
            // 
            this.chbx_foreground.Label = "Foreground";
            this.chbx_foreground.Name = "chbx_foreground";
            // 
            // chkbx_firstPage
            // 
            this.chkbx_firstPage.Label = "First Page";
            this.chkbx_firstPage.Name = "chkbx_firstPage";
            // 
            // grp_profiles
            // 
            this.grp_profiles.Items.Add(this.dd_profiles);
            this.grp_profiles.Items.Add(this.btn_save);
            this.grp_profiles.Label = "Profiles";
            this.grp_profiles.Name = "grp_profiles";
            // 
            // dd_profiles
            // 
            ribbonDropDownItemImpl1.Label = "Default";
            ribbonDropDownItemImpl2.Label = "Profile 1";
            ribbonDropDownItemImpl3.Label = "Profile 2";
            this.dd_profiles.Items.Add(ribbonDropDownItemImpl1);
            this.dd_profiles.Items.Add(ribbonDropDownItemImpl2);
            this.dd_profiles.Items.Add(ribbonDropDownItemImpl3);
            this.dd_profiles.Label = "Profiles";
            this.dd_profiles.Name = "dd_profiles";
            this.dd_profiles.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dd_profiles_SelectionChanged);
            // 
            // btn_save
            // 
            this.btn_save.Label = "Save Profile";
            this.btn_save.Name = "btn_save";
            this.btn_save.OfficeImageId = "FileSaveAsCurrentFileFormat";
            this.btn_save.ShowImage = true;
            this.btn_save.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_save_Click);
            // 
            // grp_primary
            // 
            this.grp_primary.Items.Add(this.btn_preview);
            this.grp_primary.Items.Add(this.separator5);
            this.grp_primary.Items.Add(this.btn_watermark);
            this.grp_primary.Items.Add(this.separator6);
            this.grp_primary.Items.Add(this.btn_sendAll);
            this.grp_primary.Label = "Main";
            this.grp_primary.Name = "grp_primary";
            // 
            // btn_preview
            // 
            this.btn_preview.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_preview.ImageName = "ReviewAcceptChange";
            this.btn_preview.Label = "Preview";
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.OfficeImageId = "ReviewAcceptChange";
            this.btn_preview.ScreenTip = "Preview the watermarked document(s)";
            this.btn_preview.ShowImage = true;
            this.btn_preview.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_preview_Click);
            // 
            // separator5
            // 
            this.separator5.Name = "separator5";
            // 
            // btn_watermark
            // 
            this.btn_watermark.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_watermark.ImageName = "SaveAll";
            this.btn_watermark.Label = "Save All";
            this.btn_watermark.Name = "btn_watermark";
            this.btn_watermark.OfficeImageId = "SaveAll";
            this.btn_watermark.ScreenTip = "Watermarks the file(s) and save to specified folder";
            this.btn_watermark.ShowImage = true;
            this.btn_watermark.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_watermark_Click);
            // 
            // separator6
            // 
            this.separator6.Name = "separator6";
            // 
            // btn_sendAll
            // 
            this.btn_sendAll.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_sendAll.Label = "Send All";
            this.btn_sendAll.Name = "btn_sendAll";
            this.btn_sendAll.OfficeImageId = "MessageToAttendeesMenu";
            this.btn_sendAll.ScreenTip = "Watermarks the file(s) and send to recipient(s)";
            this.btn_sendAll.ShowImage = true;
            this.btn_sendAll.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_sendAll_Click);
            // 
            // grp_templates
            // 
            this.grp_templates.Items.Add(this.btn_saveTemplate);
            this.grp_templates.Items.Add(this.btn_loadTemplate);
            this.grp_templates.Label = "Templates";
            this.grp_templates.Name = "grp_templates";
            // 
            // btn_saveTemplate
            // 
            this.btn_saveTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_saveTemplate.ImageName = "FileSaveAs";
            this.btn_saveTemplate.Label = "Save Template";
            this.btn_saveTemplate.Name = "btn_saveTemplate";
            this.btn_saveTemplate.OfficeImageId = "FileSaveAs";
            this.btn_saveTemplate.ShowImage = true;
            this.btn_saveTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_saveTemplate_Click);
            // 
            // btn_loadTemplate
            // 
            this.btn_loadTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_loadTemplate.Label = "Load Template";
            this.btn_loadTemplate.Name = "btn_loadTemplate";
            this.btn_loadTemplate.OfficeImageId = "ProposeNewTime";
            this.btn_loadTemplate.ShowImage = true;
            this.btn_loadTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_loadTemplate_Click);
            // 
            // grp_mailMergeOptions
            // 
            this.grp_mailMergeOptions.Items.Add(this.chbx_mailMerge);
            this.grp_mailMergeOptions.Items.Add(this.cbx_mailMergeSalutation);
            this.grp_mailMergeOptions.Label = "Mail Merge Options";
            this.grp_mailMergeOptions.Name = "grp_mailMergeOptions";
            // 
            // chbx_mailMerge
            // 
            this.chbx_mailMerge.Label = "Enable Mail Merge";
            this.chbx_mailMerge.Name = "chbx_mailMerge";
            this.chbx_mailMerge.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.chbx_mailMerge_Click);
            // 
            // cbx_mailMergeSalutation
            // 
            ribbonDropDownItemImpl4.Label = "Select";
            ribbonDropDownItemImpl5.Label = "Title";
            ribbonDropDownItemImpl6.Label = "First Name";
            ribbonDropDownItemImpl7.Label = "Last Name";
            ribbonDropDownItemImpl8.Label = "Full Name";
            ribbonDropDownItemImpl9.Label = "Company Name";
            ribbonDropDownItemImpl10.Label = "Email Address";
            ribbonDropDownItemImpl11.Label = "UDF #1";
            ribbonDropDownItemImpl12.Label = "UDF #2";
            ribbonDropDownItemImpl13.Label = "UDF #3";
            ribbonDropDownItemImpl14.Label = "UDF #4";
            ribbonDropDownItemImpl15.Label = "UDF #5";
            ribbonDropDownItemImpl16.Label = "UDF #6";
            ribbonDropDownItemImpl17.Label = "UDF #7";
            ribbonDropDownItemImpl18.Label = "UDF #8";
            ribbonDropDownItemImpl19.Label = "UDF #9";
            ribbonDropDownItemImpl20.Label = "UDF #10";
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl4);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl5);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl6);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl7);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl8);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl9);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl10);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl11);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl12);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl13);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl14);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl15);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl16);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl17);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl18);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl19);
            this.cbx_mailMergeSalutation.Items.Add(ribbonDropDownItemImpl20);
            this.cbx_mailMergeSalutation.Label = "Salutation: ";
            this.cbx_mailMergeSalutation.Name = "cbx_mailMergeSalutation";
            this.cbx_mailMergeSalutation.SelectionChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cbx_mailMergeSalutation_SelectionChanged);
            // 
            // openFileDialogAddFiles
            // 
            this.openFileDialogAddFiles.Multiselect = true;
            // 
            // WatermarkRibbonInspector
            // 
            this.Name = "WatermarkRibbonInspector";
            this.RibbonType = "Microsoft.Outlook.Mail.Compose, Microsoft.Outlook.Mail.Read, Microsoft.Outlook.Resend, Microsoft.Outlook.Response.Compose, Microsoft.Outlook.Response.Read";
            this.Tabs.Add(this.tab_watermark);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.WatermarkRibbonInspector_Load);
            this.tab_watermark.ResumeLayout(false);
            this.tab_watermark.PerformLayout();
            this.grp_fileOptions.ResumeLayout(false);
            this.grp_fileOptions.PerformLayout();
            this.grp_textOptions.ResumeLayout(false);
            this.grp_textOptions.PerformLayout();
            this.grp_watermarkOptions.ResumeLayout(false);
            this.grp_watermarkOptions.PerformLayout();
            this.grp_profiles.ResumeLayout(false);
            this.grp_profiles.PerformLayout();
            this.grp_primary.ResumeLayout(false);
            this.grp_primary.PerformLayout();
            this.grp_templates.ResumeLayout(false);
            this.grp_templates.PerformLayout();
            this.grp_mailMergeOptions.ResumeLayout(false);
            this.grp_mailMergeOptions.PerformLayout();

        }

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab_watermark;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_fileOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown dd_fileList;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_AddFiles;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_removeFiles;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_textOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkbx_name;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkbx_email;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkbx_companyName;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox edtbx_userText;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox edtbx_xTextCoordinate;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox edtbx_yTextCoordinate;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_watermarkOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_Opacity;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_angle;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_fontSize;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator2;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_FontColor;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_fontType;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbx_position;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator3;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox edtbx_xcoord;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox edtbx_ycoord;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator4;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chbx_foreground;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkbx_firstPage;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_profiles;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_save;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_primary;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_preview;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_watermark;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator6;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_sendAll;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_templates;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_saveTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_loadTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grp_mailMergeOptions;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chbx_mailMerge;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown cbx_mailMergeSalutation;
        private System.Windows.Forms.OpenFileDialog openFileDialogAddFiles;
        private System.Windows.Forms.SaveFileDialog saveTemplateDialog;
        private System.Windows.Forms.OpenFileDialog openTemplateDialog;
        private System.Windows.Forms.OpenFileDialog openDistributionListDialog;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown dd_profiles;
    }
}
