/*
 * Drives a ribbon in Outlook mail windows that stamps PDF files with text watermarks for each
 * recipient and puts the stamped copies on mails. Files added through the ribbon are copied to a
 * working folder, and each gets a Watermark entry in watermarkList. That entry is keyed by a
 * fileId that is kept equal to the file's position in the file dropdown. The ribbon shows the
 * settings of the file whose id is in currentFileIndex, and the actions that use them first write
 * the ribbon's values back into that entry. Save All and Send All build a recipient list from the
 * open mail, or from spreadsheet rows when mail merge is on, then stamp every file for each
 * recipient and save or send one new mail per recipient. Profiles keep one set of ribbon values in
 * a sixteen-line text file, and XML templates keep files, settings, mail text, recipients and
 * spreadsheet columns so they can be loaded back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Xml.XPath;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;

namespace TunaWatermarkOutlookAddIn2007
{
    public partial class WatermarkRibbonInspector
    {
        /// <summary>
        /// Label of the profile picked in dd_profiles; it is set at load and by Save Profile, and
        /// it is used to build the path of the profile text file.
        /// </summary>
        public string profileName;
        /// <summary>
        /// fileId of the file whose settings are on the ribbon right now. When
        /// dd_fileList_SelectionChanged runs, this still holds the previous file's id, which lets
        /// it store the ribbon values into that file before showing the new one.
        /// </summary>
        public int currentFileIndex;
        /// <summary>
        /// Next fileId to hand out, kept equal to the number of listed files. Adding files raises
        /// it by one per file, and removing a file resets it to the new count.
        /// </summary>
        public int fileIndex;
        /// <summary>
        /// One Watermark per added file, holding its settings, bare name and source path. Entries
        /// are replaced by removing and adding, so list order is not fileId order, and every lookup
        /// goes through Find on fileId.
        /// </summary>
        public List<Watermark> watermarkList = new List<Watermark>();
        /// <summary>
        /// Recipients for the current run. It is cleared at the start of each run and filled either
        /// from the open mail or from spreadsheet rows.
        /// </summary>
        public List<MailItemRecipients> recipientList = new List<MailItemRecipients>();

        /// <summary>
        /// Spreadsheet column chosen for each recipient field in the last mail merge run, indexed
        /// from 1: 1 first name, 2 last name, 3 full name, 4 email, 5 company, 6 to 15 the ten UDF
        /// fields, with 0 meaning no column. Written into a loaded template's Columns element.
        /// </summary>
        int[] columnNumbersToSaveInTemplate = new int[Constants.LIST_SIZE];
        /// <summary>
        /// Column numbers read from a template's Columns element, with the same indexing. They are
        /// handed to the column picker so it can offer the stored choice again.
        /// </summary>
        int[] columnNumbersFromLoadTemplate = new int[Constants.LIST_SIZE];

        /// <summary>
        /// 1 for Save All, 2 for Send All. At the end of each recipient's mail it decides whether
        /// the mail is saved into a folder or sent.
        /// </summary>
        int processId;
        /// <summary>
        /// Scratch item reused whenever a dropdown entry is created. Each item is added to its list
        /// right after it is made, so the field only ever keeps the last one.
        /// </summary>
        RibbonDropDownItem ribbonDropDownItem;

        /// <summary>
        /// Set when Load Template is clicked. Together with templateFileName, it lets a later mail
        /// merge run write the chosen columns back into that template.
        /// </summary>
        bool flagForLoadTemplates;
        /// <summary>
        /// Path of the last template loaded. It stays null until a template dialog is confirmed.
        /// </summary>
        string templateFileName;

        //On loading Ribbon 
        private void WatermarkRibbonInspector_Load(object sender, RibbonUIEventArgs e)
        {
            //to disable Addin 
            // On load check if 30 days are over    

            RegistryKey oradreg;
            // The add-in's key under the current user's Outlook add-in settings. When the key is
            // absent, the time check below is skipped and the ribbon stays usable.
            oradreg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Outlook\Addins\Tuna.TunaWatermarkOutlookAddIn07");

            if (oradreg != null)
            {

                // The stored DateTime value is read as text and converted with the current
                // culture's date rules.
                String date = oradreg.GetValue("DateTime").ToString();
                DateTime installedDate = Convert.ToDateTime(date);

                // Once more than thirty days have passed since the stored moment, the message is
                // shown and every control is disabled. The option lists and the profile below are
                // still loaded either way.
                if (DateTime.Now > installedDate.AddDays(30))
                {
                    MessageBox.Show("This version of Tuna Watermark Add-in has expired. Please contact the vendor at support@watermark-vendor.example to renew the license. ");
                    DisableAllControls();
                }
            }

            // The option lists are filled before LoadProfiles runs, so the profile's text values
            // land in combo boxes that already hold their entries.
            GetFontSize();
            GetAngleOfRotation();
            GetFontType();
            GetFontColor();
            GetFontOpacity();
            GetPosition();
            // The salutation list starts disabled; chbx_mailMerge_Click and a loaded template with
            // mail merge on are where it gets enabled.
            DisableMailMergeSalutation();

            //Check if directory exists if not create directory to house profiles
            try
            {
                // The base folder is made first, then the template, profile and working-copy
                // folders. Directory.CreateDirectory also makes missing parent folders, and the
                // Exists checks skip folders that are already there.
                if (!Directory.Exists(Constants.DIRECTORY_NAME))
                {
                    Directory.CreateDirectory(Constants.DIRECTORY_NAME);
                }
                if (!Directory.Exists(Constants.TEMPLATE_DIRECTORY))
                {
                    Directory.CreateDirectory(Constants.TEMPLATE_DIRECTORY);
                }
                if (!Directory.Exists(Constants.PROFILE_DIRECTORY))
                {
                    Directory.CreateDirectory(Constants.PROFILE_DIRECTORY);
                }
                //Code to create directory to house temp PDFs
                if (!Directory.Exists(Constants.COPY_FILES))
                {
                    // Working folder that btn_AddFiles_Click and template loading copy each PDF
                    // into before it is watermarked.
                    Directory.CreateDirectory(Constants.COPY_FILES);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Only a missing permission is caught here; after the message the handler still
                // goes on to load the profile, which lives in the profile folder.
                System.Windows.Forms.MessageBox.Show("The add-in does not have sufficient privileges to create a directory");
            }
     
            // Loads the profile named by the dropdown's current item; the ribbon's setup code
            // lists Default, Profile 1 and Profile 2 in that order.
            profileName = dd_profiles.SelectedItem.Label;
            LoadProfiles(profileName);

        }

        //Disable all buttons to disable add-in 
        public void DisableAllControls()
        {
            // Turns off every button, list, box and check box the user works with. Because the
            // mail merge check box is included, the salutation list cannot be turned back on
            // through it either.
            btn_AddFiles.Enabled = false;
            btn_removeFiles.Enabled = false;
            btn_save.Enabled = false;
            btn_saveTemplate.Enabled = false;
            btn_sendAll.Enabled = false;
            btn_loadTemplate.Enabled = false;
            btn_preview.Enabled = false;
            btn_watermark.Enabled = false;
            cbx_angle.Enabled = false;
            cbx_FontColor.Enabled = false;
            cbx_fontSize.Enabled = false;
            cbx_fontType.Enabled = false;
            cbx_Opacity.Enabled = false;
            cbx_position.Enabled = false;
            chbx_foreground.Enabled = false;
            chkbx_companyName.Enabled = false;
            chkbx_email.Enabled = false;
            chkbx_firstPage.Enabled = false;
            chkbx_name.Enabled = false;
            dd_fileList.Enabled = false;
            dd_profiles.Enabled = false;
            edtbx_userText.Enabled = false;
            edtbx_xcoord.Enabled = false;
            edtbx_ycoord.Enabled = false;
            edtbx_yTextCoordinate.Enabled = false;
            edtbx_xTextCoordinate.Enabled = false;
            chbx_mailMerge.Enabled = false;            
        }

        /*
         * This function loads profiles selected from dd_profiles dropdown menu
         * 
         * Pass profile name it will load the profile content
         * 
         */
        public void LoadProfiles(string profileName)
        {
            // One slot per line of the profile file. Lines past the end of a short file come back
            // from ReadLine as null, and each check below then takes its else branch or puts null
            // into the text box.
            string[] profiles = new string[Constants.FILE_SIZE];

            try
            {
                // The profile path is the profile folder, the separator, the profile label and the
                // text extension, which is the same path btn_save_Click writes to.
                FileInfo profileInfo = new FileInfo(Constants.PROFILE_DIRECTORY + Constants.SEPARATOR + profileName + Constants.TEXT_FILE);
                
                // A missing or zero-length file takes the else branch, which writes default lines
                // and calls this method again.
                if (profileInfo.Exists && (profileInfo.Length != 0))
                {
                    StreamReader reader = new StreamReader(Constants.PROFILE_DIRECTORY + Constants.SEPARATOR + profileName + Constants.TEXT_FILE);
                    
                    for (int i = Constants.ZERO; i < Constants.FILE_SIZE; i++)
                    {
                        // Line order is fixed: name, email, company, opacity, angle, font size,
                        // font color, font type, position, foreground, watermark X, watermark Y,
                        // user text, text X, text Y, first page. The combo box lines are copied in
                        // as text without checking them against the lists.
                        profiles[i] = reader.ReadLine();
                    }

                    //Name checkbox
                    if (profiles[0] == "true")
                    {
                        // Check boxes are set only by an exact "true". Anything else clears them,
                        // including the "false" written by the defaults and the "null" that
                        // btn_save_Click writes for an unchecked foreground or first-page box.
                        chkbx_name.Checked = true;
                    }

                    else
                    {
                        chkbx_name.Checked = false;
                    }
                    //Email checkbox
                    if (profiles[1] == "true")
                    {
                        chkbx_email.Checked = true;
                    }
                    else
                    {
                        chkbx_email.Checked = false;
                    }
                    //Company checkbox
                    if (profiles[2] == "true")
                    {
                        chkbx_companyName.Checked = true;
                    }
                    else
                    {
                        chkbx_companyName.Checked = false;
                    }
                    //Opcaity
                    cbx_Opacity.Text = profiles[3];
                    //Angle
                    cbx_angle.Text = profiles[4];
                    //Font Size
                    cbx_fontSize.Text = profiles[5];
                    //Font Color
                    cbx_FontColor.Text = profiles[6];
                    //Font Type
                    cbx_fontType.Text = profiles[7];
                    //Position
                    cbx_position.Text = profiles[8];
                    //Foreground
                    if (profiles[9] == "true")
                    {
                        chbx_foreground.Checked = true;
                    }
                    else
                    {
                        chbx_foreground.Checked = false;
                    }

                    // Coordinate and text lines use the word "null" for an empty box, which is
                    // shown as empty text; any other line is shown exactly as stored.
                    if (profiles[10] == "null")
                    {
                        edtbx_xcoord.Text = "";
                    }
                    else
                    {
                        edtbx_xcoord.Text = profiles[10];
                    }

                    if (profiles[11] == "null")
                    {
                        edtbx_ycoord.Text = "";
                    }
                    else
                    {
                        edtbx_ycoord.Text = profiles[11];
                    }

                    //User text
                    if (profiles[12] != "null")
                    {
                        edtbx_userText.Text = profiles[12];
                    }
                    else
                    {
                        edtbx_userText.Text = "";
                    }
                    //XTextCoordinate
                    if (profiles[13] != "null")
                    {
                        edtbx_xTextCoordinate.Text = profiles[13];
                    }
                    else
                    {
                        edtbx_xTextCoordinate.Text = "";
                    }
                    //YTextCoordinate

                    if (profiles[14] != "null")
                    {
                        edtbx_yTextCoordinate.Text = profiles[14];
                    }
                    else
                    {
                        edtbx_yTextCoordinate.Text = "";
                    }

                    //firstpage
                    if (profiles[15] == "true")
                    {
                        chkbx_firstPage.Checked = true;
                    }
                    else
                    {
                        chkbx_firstPage.Checked = false;
                    }

                    // The reader is closed on this path only after all sixteen slots have been
                    // applied; an exception from a line above goes to the catch at the end, which
                    // shows the loading message.
                    reader.Close();
                }

                else
                {
                    // Creating and closing the empty file first makes sure it exists before the
                    // writer opens the same path.
                    FileStream fs = profileInfo.Create();
                    fs.Close();
                  
                    StreamWriter writer = new StreamWriter(Constants.PROFILE_DIRECTORY + Constants.SEPARATOR + profileName + Constants.TEXT_FILE);
                    // Defaults, in the line order read above: name and email on, company off,
                    // opacity 5 percent, angle 45, font size 36, Light Gray, helvetica-bold,
                    // Middle Center, foreground on, no coordinates or user text, first page on.
                    writer.WriteLine("true"); //name
                    writer.WriteLine("true"); //email
                    writer.WriteLine("false"); //company
                    writer.WriteLine("5"); //opacity
                    writer.WriteLine("45"); //angle
                    writer.WriteLine("36"); //font size
                    writer.WriteLine("Light Gray"); //font color
                    writer.WriteLine("helvetica-bold"); //font
                    writer.WriteLine("Middle Center"); //position

                    writer.WriteLine("true"); // foreground

                    writer.WriteLine("null"); // xcoord
                    writer.WriteLine("null"); //ycoord
                    writer.WriteLine("null"); //user text
                    writer.WriteLine("null"); //xtextcoordinate
                    writer.WriteLine("null"); //ytextcoordinate
                    writer.WriteLine("true"); //firstpage
                    writer.Close();

                    // The second call finds a non-empty file and takes the reading branch, so the
                    // defaults reach the ribbon through the same code as a saved profile.
                    LoadProfiles(profileName);
                }

            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading profiles "); }
        }

        //This function sets the font opacity in Ribbon
        public void GetFontOpacity()
        {
            try
            {
                // Each entry of Constants.OPACITY becomes one item of the Opacity list, in array
                // order. The chosen text is later read as a percent by GetWatermarkParameters.
                for (int i = Constants.ZERO; i < Constants.OPACITY.Length; i++)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with opacity values
                    ribbonDropDownItem.Label = Constants.OPACITY[i];
                    
                    //Add it to the dropdown
                    cbx_Opacity.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Opacity List "); }
        }

        //This function sets the Angle of rotation in Ribbon 
        public void GetAngleOfRotation()
        {
            try
            {
                // Angles are stored as numbers in Constants.ANGLE and turned into text labels;
                // GetWatermarkParameters parses the chosen text back with Convert.ToInt32.
                for (int i = Constants.ZERO; i < Constants.ANGLE.Length; i++)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with angle of rotation values
                    ribbonDropDownItem.Label = Constants.ANGLE[i].ToString();

                    //Add it to the dropdown
                    cbx_angle.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Angle of Rotation List "); }
        }

        //This function sets the font size for a watermark 
        public void GetFontSize()
        {
            try
            {
                // Sizes run from 8 to 98 in steps of 2, which gives 46 entries; 100 is never
                // listed because the loop stops below 99.
                for (float fontSize = 8f; fontSize < 99f; fontSize += 2f)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with font size values
                    ribbonDropDownItem.Label = fontSize.ToString();

                    //Add it to the dropdown
                    cbx_fontSize.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Font Size "); }
        }

        //This functions sets the font colors for a wateramrk 
        public void GetFontColor()
        {
            try
            {
              
                // The labels must match the case labels in SetFontColor, since only those names
                // map to a color; any other text ends up blue.
                for (int i = Constants.ZERO; i < Constants.COLORS.Length; i++)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with font colors
                    ribbonDropDownItem.Label = Constants.COLORS[i];

                    //Add it to the dropdown
                    cbx_FontColor.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Font Colors "); }
        }

        //This function sets the font style
        public void GetFontType()
        {
            try
            {
                // Lists the font names iTextSharp's FontFactory has registered. SetFontFace maps
                // only twelve lower-case names, and any other entry chosen here falls back to
                // Helvetica.
                foreach (string fontFace in FontFactory.RegisteredFonts)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with font typew
                    ribbonDropDownItem.Label = fontFace;

                    //Add it to the dropdown
                    cbx_fontType.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Font Types "); }
        }

        //This function sets the position for the watermark
        public void GetPosition()
        {
            try
            {
                // Position labels come from Constants.POSITION. The chosen text is copied into the
                // Watermark as it stands, and "Multiline" is the one value the save and send
                // handlers test for directly.
                for (int i = Constants.ZERO; i < Constants.POSITION.Length; i++)
                {
                    //Create a new ribbondropdownitem 
                    ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                    //label ddi with position values
                    ribbonDropDownItem.Label = Constants.POSITION[i];

                    //Add it to the dropdown
                    cbx_position.Items.Add(ribbonDropDownItem);
                }
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading Watermark Positions List "); }
        }

        public void DisableMailMergeSalutation()
        {
            // Called at load so the list stays off until mail merge is switched on.
            cbx_mailMergeSalutation.Enabled = false;
        }

        /// <summary>
        /// Adds one or more PDFs chosen in the dialog. Each gets a dropdown entry, a working copy
        /// and a Watermark entry built from the settings now on the ribbon, under the next free
        /// fileId.
        /// </summary>
        private void btn_AddFiles_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {

                // Only .pdf files are offered. The dialog allows several at once because the
                // ribbon's setup code sets Multiselect.
                openFileDialogAddFiles.Filter = "pdf files (*.pdf)|*.pdf";
                openFileDialogAddFiles.RestoreDirectory = true;

                if (openFileDialogAddFiles.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string[] filePaths;
                    // SafeFileNames holds the names without folders and FileNames the full paths,
                    // in the same order, so one index pairs them.
                    string[] fileNames = openFileDialogAddFiles.SafeFileNames;

                    filePaths = openFileDialogAddFiles.FileNames;
                    
                    //Code to accomodate multiple files added 
                    if (filePaths.Length > Constants.ZERO)
                    {
                        for (int attachments = Constants.ZERO; attachments < filePaths.Length; attachments++)
                        {
                            //Code to add files onto dropdown box
                            ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                            // The dropdown shows the bare file name. Its position in the list
                            // equals the fileId given below, since both grow by one per file.
                            ribbonDropDownItem.Label = fileNames[attachments];
                            dd_fileList.Items.Add(ribbonDropDownItem);

                            /*Code to copy files onto the temp folder
                             * to enable password protected pdf files to be watermarked
                            */
                            FileInfo fileInfo = new FileInfo(filePaths[attachments]);
                            // The copy is named after the file alone and overwrites any earlier
                            // copy with the same name in the working folder.
                            fileInfo.CopyTo(Constants.COPY_FILES + Constants.SEPARATOR + fileNames[attachments], true);

                            // New files take the settings the ribbon shows at this moment, so all
                            // files added in one go start out with the same settings.
                            Watermark _watermark = this.GetWatermarkParameters();
                            // Example: with two files already listed, fileIndex is 2, and three
                            // new files get ids 2, 3 and 4.
                            _watermark.fileId = fileIndex;
                            _watermark.fileName = fileNames[attachments];
                            _watermark.filePath = filePaths[attachments];
                            //Code to add code into watermarkList; 
                            watermarkList.Add(_watermark);
                            
                            fileIndex++;
                            
                        }
                    }

                    //Select the last added item in the dropdown
                    dd_fileList.SelectedItemIndex = fileIndex -1;
                    // Continuing the example, fileIndex ends at 5, and both the dropdown and
                    // currentFileIndex point at id 4, the last file added, so the ribbon's
                    // settings now belong to it.
                    currentFileIndex = fileIndex - 1;

                }
            }
            catch (DirectoryNotFoundException)
            {
                // Shown when copying into the working folder fails because a folder is missing.
                MessageBox.Show("Tuna Watermarking: Directory Not Found; Please close current window and try again");
            }

            catch(Exception ex)
            {
                // Any other failure shows a message with the exception text appended. Files
                // handled before the failure stay in both the dropdown and watermarkList.
                MessageBox.Show("Tuna Watermarking: Error while adding files; Please close current window and try again" + ex);
            }

            return;
        }


        /// <summary>
        /// Removes the selected file from the dropdown and from watermarkList, renumbers the files
        /// that remain and selects the last of them.
        /// </summary>
        private void btn_removeFiles_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // The entry to drop is the one whose fileId equals the dropdown position of the
                // selected file.
                Watermark toRemove = watermarkList.Find(_watermark =>
                {
                    if (_watermark.fileId == dd_fileList.SelectedItemIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                });

                // List.Remove with no matching entry returns false and changes nothing, so the
                // dropdown removal below still runs.
                watermarkList.Remove(toRemove);
                //Removing the file from the dropdown list 
                dd_fileList.Items.RemoveAt(dd_fileList.SelectedItemIndex);

                // fileIds are renumbered 0..n-1 in fileId order, not list order (a switch or a
                // preview appends its entry), so that fileId stays equal to the dropdown index.
                // Every lookup by SelectedItemIndex relies on that. For example, removing id 1
                // from ids 0, 1 and 2 leaves 0 and 1.
                watermarkList.Sort((first, second) => first.fileId.CompareTo(second.fileId));
                int itemCount = Constants.ZERO;
                foreach(Watermark _watermark in watermarkList)
                {
                    _watermark.fileId = itemCount;
                    itemCount++;
                }

                // fileIndex goes back to the count so the next file added gets the next id in the
                // sequence; the selection and currentFileIndex move to the last remaining file.
                fileIndex = itemCount;
                dd_fileList.SelectedItemIndex = itemCount - 1;
                currentFileIndex = itemCount - 1;                
            }
            catch(ArgumentOutOfRangeException)
            {
                // Shown as nothing left to remove; an index outside the dropdown's items raises
                // this exception.
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: No More Files to Remove");
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while removing files; Please close current window and try again");
            }
 
        }

        /*
         * This function saves the watermark parameeters selected by user for a 
         * particular file, so if user moves from file to file watermarking parameters will be loaded accordingly
         * 
        */
        private void dd_fileList_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                

            // currentFileIndex still names the file that was shown before the change, so this
            // finds the entry the ribbon values belong to.
            Watermark _currentWatermark = watermarkList.Find(_watermark =>
            {
                if (_watermark.fileId == currentFileIndex)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });
            int fileId = _currentWatermark.fileId;
            string fileName = _currentWatermark.fileName;
            string filePath = _currentWatermark.filePath;
                
            // The entry is replaced by a fresh one built from the ribbon that keeps its id, name
            // and path; the new entry goes to the end of the list.
            watermarkList.Remove(_currentWatermark);
            //Code to store watermark paramters for current files

            _currentWatermark = this.GetWatermarkParameters();
            _currentWatermark.fileId = fileId;
            _currentWatermark.fileName = fileName;
            _currentWatermark.filePath = filePath;
            watermarkList.Add(_currentWatermark);

            //Code to fetch watermark paramters stored in watermarkList
            Watermark toEdit = watermarkList.Find(_watermark =>
            {
                if (_watermark.fileId == dd_fileList.SelectedItemIndex)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });

            // Order matters here: the old file is stored before the new one is read, so switching
            // back to a file later brings back the values typed for it.
            this.LoadUIWithWatermarkParameters(toEdit);

            // From here on the ribbon shows this file, so the next change of selection stores the
            // ribbon into it.
            currentFileIndex = dd_fileList.SelectedItemIndex;

            }
            catch (Exception ex)
            {
                // A failure, such as text in a number box that cannot be parsed, is shown with the
                // exception text, and currentFileIndex keeps its old value.
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while saving watermark parameters per file; Please close current window and try again" + ex);
            }
            return;
        }
        //Enables preview when user clicks Preview button
        private void btn_preview_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //Check if a file has been added or not 
                if (dd_fileList.Items.Count == Constants.ZERO)
                {
                    // Without any file there is nothing to look up, so the handler stops here with
                    // a prompt.
                    System.Windows.Forms.MessageBox.Show("Please add file(s) for watermarking");
                    return;
                }

                // The selected file's entry is rebuilt from the ribbon first, with the same
                // remove-and-add as a selection change, so the preview uses what is on screen and
                // the values stay stored for later runs.
                Watermark toAdd = watermarkList.Find(_watermark =>
                {
                    if (_watermark.fileId == dd_fileList.SelectedItemIndex)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                });
                int fileId = toAdd.fileId;
                string fileName = toAdd.fileName;
                string filePath = toAdd.filePath;


                watermarkList.Remove(toAdd);
                //Code to store watermark paramters for current files options
                toAdd = GetWatermarkParameters();
                toAdd.fileId = fileId;
                toAdd.fileName = fileName;
                toAdd.filePath = filePath;
                
                // The preview call below passes the entry's own watermarkText, which
                // GetWatermarkParameters sets to Constants.DUMMY_CONTENT, rather than any
                // recipient's details, and it takes no recipient number.
                watermarkList.Add(toAdd);

                //Previewing watermarked files
                toAdd.AddWatermarkText(toAdd.fileId, toAdd.fileName, toAdd.GET_ON_FIRSTPAGE, toAdd.GET_IN_FOREGROUND, toAdd.watermarkText, toAdd.waterMarkFont, toAdd.waterMarkFontSize, toAdd.waterMarkFontColor, toAdd.waterMarkFontOpacity, toAdd.waterMarkRotation, toAdd.watermarkPosition, toAdd.specificPosition, toAdd.xPosition, toAdd.yPosition, toAdd.userText, toAdd.xTextPosition, toAdd.yTextPosition);

            }
            catch(BadPasswordException)
            {
                // iTextSharp raises BadPasswordException when it cannot open the PDF; the message
                // names protection or an unreachable network drive as the causes.
                MessageBox.Show("Tuna Watermarking: \n This file cannot be watermarked because \n 1. The pdf is password protected or it is secured OR\n 2. The pdf is located on a network drive that is not accessible");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while previewing file; Please close current window and try again" +ex);
            }

            return;
        }
        //This code watermarks the files and sends them as attachment to the selected recipients
        private void btn_sendAll_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Asks for confirmation when the font size is below 10 and the position is
                // Multiline, and Cancel stops here. The && chain short-circuits, so the dialog
                // appears only when both tests hold. Example: size 8 with Multiline shows it, size
                // 12 does not. Font size text that is not a number throws and ends in the general
                // error message.
                if ((Convert.ToSingle(cbx_fontSize.Text) < 10f) && (cbx_position.Text == "Multiline") && (DialogResult.Cancel == MessageBox.Show(Constants.WARNING_MESSAGE,"Warning Message",MessageBoxButtons.OKCancel)))
                {
                    return;
                }

                // Process id 2 makes InitializeWatermarkingProcess send each recipient's mail.
                processId = 2;
                this.InitializeWatermarkingProcess(processId, null);

            }
            catch (BadPasswordException)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: This file cannot be watermarked because \n 1. The pdf is password protected or it is secured OR \n 2. The pdf is located on a network drive that is not accessible");
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while sending mail items. "); }
            return;
        }
        //This code saves the files in folder selected by user
        private void btn_watermark_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Outlook's MAPI namespace is fetched because its folder picker chooses where the
                // mails are saved.
                Outlook.Application outlookApplication = Globals.ThisAddIn.Application;
                Outlook.NameSpace outlookNameSpace = outlookApplication.GetNamespace("MAPI");

                // The same small-font Multiline check as Send All, made before the folder picker
                // so that cancelling the warning never opens the picker.
                if ((Convert.ToSingle(cbx_fontSize.Text) < 10f) && (cbx_position.Text == "Multiline") && (DialogResult.Cancel == MessageBox.Show(Constants.WARNING_MESSAGE,"Warning Message",MessageBoxButtons.OKCancel)))
                {
                    return;
                }
                // PickFolder returns null when the user cancels the picker.
                Outlook.MAPIFolder folder = outlookNameSpace.PickFolder();

                if (folder == null)
                {
                    System.Windows.Forms.MessageBox.Show("You must pick a folder to save the mails");
                    return;
                }

                // Process id 1 makes InitializeWatermarkingProcess save each mail and move it into
                // this folder.
                processId = 1;
                this.InitializeWatermarkingProcess(processId, folder);                
            }
            catch(System.Runtime.InteropServices.COMException)
            {
                // Each catch maps one failure type to its own message; COM errors come from the
                // Outlook or Excel calls made during the run.
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: System COM Exception;  Please close current window, exit Outlook and try again");
            }            
            catch(BadPasswordException)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: This file cannot be watermarked because \n 1. The pdf is password protected or it is secured OR \n 2. The pdf is located on a network drive that is not accessible");
            }
            catch (OutOfMemoryException)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: System has run out of memory. Please clean up some space on C: drive and try again");
            }
            catch(IOException)
            {
                // IOException covers failures while reading or writing files during the run and is
                // reported as a damaged working copy.
                MessageBox.Show("Tuna Watermarking: The watermark copy file is damaged; Please close current window, exit Outlook and try again");
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while watermarking; Please close current window and try again"); }
        }
        
        /*
         * This function watermarks every file for every recipient and puts each
         * recipient's copies on a mail of its own
         * 
         * Process id 1 saves the mails in the folder passed, process id 2 sends them
         * 
         */
        private void InitializeWatermarkingProcess(int processId, Outlook.MAPIFolder folder)
        {
            // The item in the open window serves as the model mail: it supplies the subject, the
            // body and, without mail merge, the recipients.
            Outlook.Application outlookApplication = Globals.ThisAddIn.Application;
            Outlook.MailItem mailItem = (Outlook.MailItem)outlookApplication.ActiveInspector().CurrentItem;

            //Check if a file has been added or not 
            if (dd_fileList.Items.Count == Constants.ZERO)
            {
                // Returns before any list work when no file has been added.
                System.Windows.Forms.MessageBox.Show("Please add file(s) for watermarking");
                return;
            }

            // As in Preview, the selected file's stored settings are refreshed from the ribbon
            // first, so the run uses what is on screen.
            Watermark toRefresh = watermarkList.Find(_watermark => _watermark.fileId == dd_fileList.SelectedItemIndex);
            Watermark refreshed = GetWatermarkParameters();
            refreshed.fileId = toRefresh.fileId;
            refreshed.fileName = toRefresh.fileName;
            refreshed.filePath = toRefresh.filePath;
            watermarkList.Remove(toRefresh);
            watermarkList.Add(refreshed);

            // Recipients from an earlier run are dropped so each run starts from an empty list.
            recipientList.Clear();

            if (chbx_mailMerge.Checked)
            {
                // With mail merge on, the recipients are the rows of a spreadsheet
                openDistributionListDialog.Filter = "Excel workbooks (*.xlsx;*.xls)|*.xlsx;*.xls";
                // Cancelling the workbook dialog ends the run with nothing stamped, saved or sent.
                if (openDistributionListDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // A separate Excel instance opens the workbook, and only the used range of the
                // first worksheet is read.
                Excel.Application excelApplication = new Excel.Application();
                Excel.Workbook workbook = excelApplication.Workbooks.Open(openDistributionListDialog.FileName);
                Excel.Range excelRange = ((Excel.Worksheet)workbook.Worksheets[1]).UsedRange;

                // The header row's names are offered for each field
                string[] columnNames = new string[excelRange.Columns.Count];
                // Row 1 is taken as the header, and its cells give the column names shown in the
                // picker; names index 0 holds Excel column 1. Empty header cells become empty
                // strings through Convert.ToString.
                for (int column = Constants.ZERO; column < columnNames.Length; column++)
                {
                    columnNames[column] = Convert.ToString((object)(excelRange.Cells[1, column + 1] as Excel.Range).Value2);
                }

                // The picker gets the header names and the column numbers from the last loaded
                // template; its selectedColumns array uses the field indexing described at
                // columnNumbersToSaveInTemplate.
                Select_Excel_Columns objSelectColumns = new Select_Excel_Columns(columnNames, columnNumbersFromLoadTemplate);
                if (objSelectColumns.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the picker quits Excel and ends the run.
                    excelApplication.Quit();
                    return;
                }
                // Every data row is read into recipientList while the workbook is still open,
                // since Quit follows right after.
                SetColumnNumbers(objSelectColumns, excelRange, excelRange.Rows.Count);
                excelApplication.Quit();

                // Keeps a reference to the picker's own array for the template write below.
                columnNumbersToSaveInTemplate = objSelectColumns.selectedColumns;

                // A loaded template keeps the columns chosen, with the element names that
                // btn_loadTemplate_Click reads, so it offers them again next time.
                if (flagForLoadTemplates && templateFileName != null)
                {
                    // The template is reloaded from disk so the Columns element can be replaced
                    // without touching the rest of the file.
                    XmlDocument template_document = new XmlDocument();
                    template_document.LoadXml(File.ReadAllText(templateFileName));

                    XmlNode node = template_document.SelectSingleNode("/Template/Columns");
                    // A missing Columns element is created. An existing one is emptied, and the
                    // AppendChild below moves it to the end of the root.
                    if (node == null)
                    {
                        node = template_document.CreateNode(XmlNodeType.Element, "Columns", null);
                    }
                    else
                    {
                        node.RemoveAll();
                    }

                    string[] columnTags = { "FirstNameColumn", "LastNameColumn", "FullNameColumn", "EmailAddressColumn", "CompanyNameColumn" };
                    // Index 0 is skipped. Indices 1 to 5 take the named tags in order, and higher
                    // indices become UdfNColumn, where N is the index minus 5. Example: index 4
                    // writes EmailAddressColumn and index 7 writes Udf2Column, which
                    // btn_loadTemplate_Click maps back to indices 4 and 7.
                    for (int column = 1; column < Constants.LIST_SIZE; column++)
                    {
                        XmlNode columnTag = template_document.CreateElement(column <= columnTags.Length ? columnTags[column - 1] : "Udf" + (column - columnTags.Length) + "Column");
                        columnTag.InnerText = columnNumbersToSaveInTemplate[column].ToString();
                        node.AppendChild(columnTag);
                    }
                    template_document.DocumentElement.AppendChild(node);
                    template_document.Save(templateFileName);
                }
            }
            else
            {
                // Without mail merge, the recipients are those of the open mail
                mailItem.Recipients.ResolveAll();
                // Recipients are resolved first so that Address and AddressEntry refer to resolved
                // entries. The company name comes from a linked contact when GetContact finds one
                // and is empty otherwise; first and last names are not set on this path.
                foreach (Outlook.Recipient recipient in mailItem.Recipients)
                {
                    MailItemRecipients objRecipient = new MailItemRecipients();
                    objRecipient.FullName = recipient.Name;
                    objRecipient.EmailId = recipient.Address;
                    Outlook.ContactItem contact = recipient.AddressEntry.GetContact();
                    objRecipient.CompanyName = (contact != null) ? contact.CompanyName : "";
                    recipientList.Add(objRecipient);
                }
            }

            ProgressBar progressBar = new ProgressBar();
            // The bar has one step per stamped file. Example: 3 recipients and 2 files give 6
            // steps, with one StartProgressBar call after each file.
            progressBar.SetProgressBarParameters(Constants.ZERO, recipientList.Count * watermarkList.Count, 1);
            progressBar.Show();

            // Everything below runs once per recipient in list order; countRecipients also names
            // that recipient's output folder, and CreateDirectory leaves an existing folder as it
            // is.
            for (int countRecipients = Constants.ZERO; countRecipients < recipientList.Count; countRecipients++)
            {
                MailItemRecipients recipient = recipientList[countRecipients];
                // Each recipient's copies are written in a folder of its own
                Directory.CreateDirectory(Constants.SUB_DIRECTORY_NAME + Constants.SEPARATOR + countRecipients.ToString());

                // Each recipient gets a new mail addressed only to them; the open mail itself is
                // neither sent nor changed.
                Outlook.MailItem recipientMailItem = (Outlook.MailItem)outlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                recipientMailItem.To = recipient.EmailId;
                recipientMailItem.BodyFormat = Outlook.OlBodyFormat.olFormatHTML;
                // With mail merge on, the subject and HTML body have their {Field} placeholders
                // replaced with this recipient's values; otherwise they are copied as they are.
                if (chbx_mailMerge.Checked)
                {
                    recipientMailItem.Subject = GetMailMergeSubject(mailItem.Subject, recipient);
                    recipientMailItem.HTMLBody = GetMailMergeBody(mailItem.HTMLBody, recipient);
                }
                else
                {
                    recipientMailItem.Subject = mailItem.Subject;
                    recipientMailItem.HTMLBody = mailItem.HTMLBody;
                }

                // Files are stamped in fileId order, each with its own stored settings
                for (int countAttachments = Constants.ZERO; countAttachments < watermarkList.Count; countAttachments++)
                {
                    // Files are looked up by fileId from 0 upward, which works because ids stay
                    // equal to dropdown positions; the list's own order would not give file order.
                    Watermark toStamp = watermarkList.Find(_watermark => _watermark.fileId == countAttachments);
                    // The text is built for this recipient using the file's own name, email and
                    // company switches, so different files can show different details.
                    string watermarkText = GetWatermarkText(recipient, toStamp.name, toStamp.emailId, toStamp.companyName);
                    // This overload also takes the file and recipient numbers and returns the path
                    // of the stamped copy, which is attached straight away.
                    string filePath = toStamp.AddWatermarkText(countAttachments, countRecipients, toStamp.fileName, toStamp.GET_ON_FIRSTPAGE, toStamp.GET_IN_FOREGROUND, watermarkText, toStamp.waterMarkFont, toStamp.waterMarkFontSize, toStamp.waterMarkFontColor, toStamp.waterMarkFontOpacity, toStamp.waterMarkRotation, toStamp.watermarkPosition, toStamp.specificPosition, toStamp.xPosition, toStamp.yPosition, toStamp.userText, toStamp.xTextPosition, toStamp.yTextPosition);
                    recipientMailItem.Attachments.Add(filePath);

                    progressBar.StartProgressBar();
                    // Lets the progress window paint while the run goes on
                    System.Windows.Forms.Application.DoEvents();
                }

                // For Save All, Save keeps the mail in Outlook and Move puts it into the picked
                // folder; for Send All, Send submits it.
                if (processId == 1)
                {
                    // Saved unsent into the folder picked by the user
                    recipientMailItem.Save();
                    recipientMailItem.Move(folder);
                }
                else
                {
                    recipientMailItem.Send();
                }
            }

            // The progress window closes after the last recipient's mail has been saved or sent.
            progressBar.Close();
        }

        /*
         * This function reads the columns selected by user using dialog box
         * 
         * Store it in the MailItemRecipients object
         * 
         */
        private void SetColumnNumbers(Select_Excel_Columns objSelectColumns, Excel.Range excelRange, int countOfRows)
        {
            // Field positions follow the indexing described at columnNumbersToSaveInTemplate; a 0
            // means no column was picked for that field.
            int[] selectedColumns = objSelectColumns.selectedColumns;
            // Data starts on row 2 because row 1 is the header read for the picker. countOfRows is
            // the used range's row count, so the last used row is included.
            for (int currentRow = 2; currentRow <= countOfRows; currentRow++)
            {
                MailItemRecipients objRecipient = new MailItemRecipients();

                // Example: if the picker put column 3 at index 1, each row's first name is read
                // from that row's cell in column 3. A field with no column gets an empty string.
                if (selectedColumns[1] != 0)
                {
                    objRecipient.FirstName = (excelRange.Cells[currentRow, selectedColumns[1]] as Excel.Range).Value2;
                }

                else
                {
                    objRecipient.FirstName = "";
                }

                if (selectedColumns[2] != 0)
                {
                    objRecipient.LastName = (excelRange.Cells[currentRow, selectedColumns[2]] as Excel.Range).Value2;
                }

                else
                {
                    objRecipient.LastName = "";
                }

                if (selectedColumns[3] != 0)
                {
                    objRecipient.FullName = (excelRange.Cells[currentRow, selectedColumns[3]] as Excel.Range).Value2;
                }

                else
                {
                    objRecipient.FullName = "";
                }

                if (selectedColumns[4] != 0)
                {
                    objRecipient.EmailId = (excelRange.Cells[currentRow, selectedColumns[4]] as Excel.Range).Value2;
                }

                else
                {
                    objRecipient.EmailId = "";
                }

                if (selectedColumns[5] != 0)
                {
                    objRecipient.CompanyName = (excelRange.Cells[currentRow, selectedColumns[5]] as Excel.Range).Value2;
                }

                else
                {
                    objRecipient.CompanyName = "";
                }

                //To generate full name one selects select firstname and last name

                if (selectedColumns[3] != 0)
                {
                    //Full name column is empty for this row
                    if ((excelRange.Cells[currentRow, selectedColumns[3]] as Excel.Range).Value2 == null)
                    {
                        // A chosen full-name column with an empty cell reads as null, so it is
                        // turned into an empty string here and the fallback below can build the
                        // name.
                        objRecipient.FullName = "";
                    }
                }

                //IF full name is not defined and first name and last name is 

                if ((objRecipient.FullName.Trim() == "") || (objRecipient.FullName == null))
                {
                    // A blank full name is built from first and last name with one space between
                    // them. Example: first name A and last name B give "A B"; with neither column
                    // chosen, the result is a single space.
                    objRecipient.FullName = objRecipient.FirstName + " " + objRecipient.LastName;
                }

                // UDF cells are turned into text with ToString, so numbers and dates keep their
                // text form, and empty cells become empty strings. A UDF with no column is not set
                // here.
                if (selectedColumns[6] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[6]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf1 = (excelRange.Cells[currentRow, selectedColumns[6]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf1 = "";
                    }
                    
                }

                if (selectedColumns[7] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[7]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf2 = (excelRange.Cells[currentRow, selectedColumns[7]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf2 = "";
                    }
                  
                }

                if (selectedColumns[8] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[8]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf3 = (excelRange.Cells[currentRow, selectedColumns[8]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf3 = "";
                    }
                }

                if (selectedColumns[9] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[9]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf4 = (excelRange.Cells[currentRow, selectedColumns[9]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf4 = "";
                    }                 
                }

                if (selectedColumns[10] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[10]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf5 = (excelRange.Cells[currentRow, selectedColumns[10]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf5 = "";
                    }                 
                }

                if (selectedColumns[11] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[11]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf6 = (excelRange.Cells[currentRow, selectedColumns[11]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf6 = "";
                    }
                                      
                }

                if (selectedColumns[12] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[12]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf7 = (excelRange.Cells[currentRow, selectedColumns[12]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf7 = "";
                    }                  
                } 

                if (selectedColumns[13] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[13]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf8 = (excelRange.Cells[currentRow, selectedColumns[13]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf8 = "";
                    }                    
                } 

                if (selectedColumns[14] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[14]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf9 = (excelRange.Cells[currentRow, selectedColumns[14]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf9 = "";
                    }                
                } 

                if (selectedColumns[15] != 0)
                {
                    if ((excelRange.Cells[currentRow, selectedColumns[15]] as Excel.Range).Value2 != null)
                    {
                        objRecipient.Udf10 = (excelRange.Cells[currentRow, selectedColumns[15]] as Excel.Range).Value2.ToString();
                    }
                    else
                    {
                        objRecipient.Udf10 = "";
                    }                    
                } 

                // Only rows with an email value join the list. An empty email cell reads as null
                // and its row is skipped, but when no email column was picked the value is an
                // empty string, so every row is kept.
                if (objRecipient.EmailId != null)
                {
                    recipientList.Add(objRecipient);                    
                }               
            }
            return;
        }

        //This code gets mail merge subject
        private string GetMailMergeSubject(string mailMergeSubject, MailItemRecipients mailItemRecipients)
        {
            // Replaces each {Field} placeholder with the recipient's value, one field at a time.
            // The labels match the items of the salutation list, which inserts them, and {Title}
            // takes the Salutation value. Example: "Offer for {First Name}" with first name A
            // gives "Offer for A".
            string mailMergeSubjectReturned = mailMergeSubject.Replace("{First Name}", mailItemRecipients.FirstName);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{Last Name}", mailItemRecipients.LastName);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{Full Name}", mailItemRecipients.FullName);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{Company Name}", mailItemRecipients.CompanyName);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{Email Address}", mailItemRecipients.EmailId);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{Title}", mailItemRecipients.Salutation);
            // The closing brace keeps {UDF #1} from matching the start of {UDF #10}, so the order
            // of these two calls does not change the result.
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #1}", mailItemRecipients.Udf1);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #2}", mailItemRecipients.Udf2);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #3}", mailItemRecipients.Udf3);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #4}", mailItemRecipients.Udf4);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #5}", mailItemRecipients.Udf5);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #6}", mailItemRecipients.Udf6);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #7}", mailItemRecipients.Udf7);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #8}", mailItemRecipients.Udf8);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #9}", mailItemRecipients.Udf9);
            mailMergeSubjectReturned = mailMergeSubjectReturned.Replace("{UDF #10}", mailItemRecipients.Udf10);

            return mailMergeSubjectReturned;
        }

        //This code gets mail merge body
        private string GetMailMergeBody(string mailMergeBody, MailItemRecipients mailItemRecipients)
        {
            // Same replacements as GetMailMergeSubject, applied to the HTML body. Replace matches
            // exact characters, so a placeholder is only replaced where it appears unbroken in the
            // HTML text.
            string mailMergeBodyReturned = mailMergeBody.Replace("{First Name}", mailItemRecipients.FirstName);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{Last Name}", mailItemRecipients.LastName);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{Full Name}", mailItemRecipients.FullName);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{Company Name}", mailItemRecipients.CompanyName);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{Email Address}", mailItemRecipients.EmailId);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{Title}", mailItemRecipients.Salutation);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #1}", mailItemRecipients.Udf1);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #2}", mailItemRecipients.Udf2);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #3}", mailItemRecipients.Udf3);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #4}", mailItemRecipients.Udf4);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #5}", mailItemRecipients.Udf5);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #6}", mailItemRecipients.Udf6);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #7}", mailItemRecipients.Udf7);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #8}", mailItemRecipients.Udf8);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #9}", mailItemRecipients.Udf9);
            mailMergeBodyReturned = mailMergeBodyReturned.Replace("{UDF #10}", mailItemRecipients.Udf10);

            return mailMergeBodyReturned;
        }

        //This function fetches watermark parameters configured by user in the Ribbon
        private Watermark GetWatermarkParameters()
        {
           // Builds a new Watermark from what the ribbon shows; the caller fills in file id, name
           // and path. watermarkText starts as Constants.DUMMY_CONTENT, and during a run each
           // recipient's text comes from GetWatermarkText instead.
           Watermark _watermark = new Watermark();
           _watermark.watermarkText = Constants.DUMMY_CONTENT;

           if (chkbx_name.Checked)
           {
               _watermark.name = true;
           }
           else
           {
               _watermark.name = false;
           }
           if (chkbx_email.Checked)
           {
               _watermark.emailId = true;
           }
           else
           {
               _watermark.emailId = false;
           }
           if (chkbx_companyName.Checked)
           {
               _watermark.companyName = true;
           }
           else
           {
               _watermark.companyName = false;
           }

           // Font and color names go through SetFontFace and SetFontColor, which fall back to
           // Helvetica and blue for text they do not know.
           _watermark.waterMarkFont = this.SetFontFace(cbx_fontType.Text);
           _watermark.waterMarkFontColor = this.SetFontColor(cbx_FontColor.Text);
           // Number boxes are parsed straight from their text, so an entry that is not a whole
           // number throws a FormatException to the caller; the font size has to be a whole number
           // here.
           _watermark.waterMarkFontSize = Convert.ToInt32(cbx_fontSize.Text);
           // Opacity is typed as a percent and stored as a fraction. Example: 5 becomes 0.05, and
           // LoadUIWithWatermarkParameters multiplies by 100 to show 5 again.
           _watermark.waterMarkFontOpacity = Convert.ToSingle(cbx_Opacity.Text) * 0.01f;
           _watermark.waterMarkRotation = Convert.ToInt32(cbx_angle.Text);
           _watermark.watermarkPosition = cbx_position.Text;

           // User text is kept only when the trimmed box differs from Constants.NULL_STRING. Its
           // coordinates then follow three cases: both empty uses Constants.DEFAULT_POSITION for
           // both, one empty uses it for that one and parses the other, and both filled parses
           // both.
           if (edtbx_userText.Text.Trim() != Constants.NULL_STRING)
           {
               _watermark.userText = edtbx_userText.Text;

               if ((edtbx_xTextCoordinate.Text.Trim() == Constants.NULL_STRING) && (edtbx_yTextCoordinate.Text.Trim() == Constants.NULL_STRING))
               {
                   _watermark.yTextPosition = Constants.DEFAULT_POSITION;
                   _watermark.xTextPosition = Constants.DEFAULT_POSITION;
               }

               else if ((edtbx_xTextCoordinate.Text.Trim() == Constants.NULL_STRING) || (edtbx_yTextCoordinate.Text.Trim() == Constants.NULL_STRING))
               {
                   if (edtbx_xTextCoordinate.Text.Trim() == Constants.NULL_STRING)
                   {
                       _watermark.userText = edtbx_userText.Text;
                       _watermark.xTextPosition = Constants.DEFAULT_POSITION;
                       _watermark.yTextPosition = Convert.ToSingle(edtbx_yTextCoordinate.Text);
                   }
                   else
                   {
                       _watermark.yTextPosition = Constants.DEFAULT_POSITION;
                       _watermark.xTextPosition = Convert.ToSingle(edtbx_xTextCoordinate.Text);
                   }

               }
               else
               {
                   _watermark.xTextPosition = Convert.ToSingle(edtbx_xTextCoordinate.Text);
                   _watermark.yTextPosition = Convert.ToSingle(edtbx_yTextCoordinate.Text);
               }
           }
           else
           {
               _watermark.userText = Constants.NULL_STRING;
           }

           // A specific watermark position needs both X and Y. With only one or neither filled,
           // specificPosition is false and the X and Y fields keep their defaults, so a lone value
           // is not used.
           if ((edtbx_xcoord.Text.Trim() != Constants.NULL_STRING) && (edtbx_ycoord.Text.Trim() != Constants.NULL_STRING))
           {
               _watermark.specificPosition = true;
               _watermark.xPosition = Convert.ToSingle(edtbx_xcoord.Text);
               _watermark.yPosition = Convert.ToSingle(edtbx_ycoord.Text);
           }
           else if ((edtbx_xcoord.Text.Trim() != Constants.NULL_STRING) && (edtbx_ycoord.Text.Trim() == Constants.NULL_STRING))
           {
               _watermark.specificPosition = false;
           }
           else if ((edtbx_xcoord.Text.Trim() == Constants.NULL_STRING) && (edtbx_ycoord.Text.Trim() != Constants.NULL_STRING))
           {
               _watermark.specificPosition = false;
           }
           else
           {
               _watermark.specificPosition = false;
           }

           // These two flags are only ever set to true here; an unchecked box leaves the new
           // object's default in place.
           if (chbx_foreground.Checked)
           {
               _watermark.GET_IN_FOREGROUND = true;
           }
           if (chkbx_firstPage.Checked)
           {
               _watermark.GET_ON_FIRSTPAGE = true;
           }

           return _watermark;
        }

        //This functions loads the watermark parameters associated with specific watermark object 
        private void LoadUIWithWatermarkParameters(Watermark objWatermark)
        {
            // Fills the ribbon from one Watermark, the reverse of GetWatermarkParameters, so
            // selecting or loading a file shows its stored settings. Example: a stored opacity of
            // 0.05 shows as 5.
            cbx_Opacity.Text = (objWatermark.waterMarkFontOpacity * 100f).ToString();
            cbx_angle.Text = objWatermark.waterMarkRotation.ToString();
            cbx_fontSize.Text = objWatermark.waterMarkFontSize.ToString();
            
            // Colors are compared with the same twelve iTextSharp constants SetFontColor returns;
            // a color matching none of them leaves the box text as it was.
            if (objWatermark.waterMarkFontColor == Color.BLUE)
            {
                cbx_FontColor.Text = "Blue";
            }
            else if (objWatermark.waterMarkFontColor == Color.BLACK)
            {
                cbx_FontColor.Text = "Black";
            }
            else if (objWatermark.waterMarkFontColor == Color.CYAN)
            {
                cbx_FontColor.Text = "Cyan";
            }
            else if (objWatermark.waterMarkFontColor == Color.LIGHT_GRAY)
            {
                cbx_FontColor.Text = "Light Gray";
            }
            else if (objWatermark.waterMarkFontColor == Color.GRAY)
            {
                cbx_FontColor.Text = "Gray";
            }
            else if (objWatermark.waterMarkFontColor == Color.GREEN)
            {
                cbx_FontColor.Text = "Green";
            }
            else if (objWatermark.waterMarkFontColor == Color.MAGENTA)
            {
                cbx_FontColor.Text = "Magenta";
            }
            else if (objWatermark.waterMarkFontColor == Color.ORANGE)
            {
                cbx_FontColor.Text = "Orange";
            }
            else if (objWatermark.waterMarkFontColor == Color.PINK)
            {
                cbx_FontColor.Text = "Pink";
            }
            else if (objWatermark.waterMarkFontColor == Color.RED)
            {
                cbx_FontColor.Text = "Red";
            }
            else if (objWatermark.waterMarkFontColor == Color.WHITE)
            {
                cbx_FontColor.Text = "White";
            }
            else if (objWatermark.waterMarkFontColor == Color.YELLOW)
            {
                cbx_FontColor.Text = "Yellow";
            }

            // The font is shown by its lower-case registered name, the name the Font Type list
            // and SetFontFace's keys use.
            cbx_fontType.Text = objWatermark.waterMarkFont.PostscriptFontName.ToLowerInvariant();
            cbx_position.Text = objWatermark.watermarkPosition;

            if (objWatermark.GET_IN_FOREGROUND)
            {
                chbx_foreground.Checked = true;
            }
            else
            {
                chbx_foreground.Checked = false;
            }

            if (objWatermark.GET_ON_FIRSTPAGE)
            {
                chkbx_firstPage.Checked = true;
            }
            else
            {
                chkbx_firstPage.Checked = false;
            }

            // A watermark coordinate of 0 is shown as an empty box.
            if (objWatermark.xPosition == 0)
            {
                edtbx_xcoord.Text = "";
            }
            else
            {
                edtbx_xcoord.Text = objWatermark.xPosition.ToString();
            }

            if (objWatermark.yPosition == 0)
            {
                edtbx_ycoord.Text = "";
            }
            else
            {
                edtbx_ycoord.Text = objWatermark.yPosition.ToString();
            }

            // User text equal to the word "null" is shown as an empty box.
            if (objWatermark.userText != "null")
            {
                edtbx_userText.Text = objWatermark.userText;
            }
            else
            {
                edtbx_userText.Text = "";
            }

            // Text coordinates of 0 are shown empty too; when user text is set,
            // GetWatermarkParameters fills an empty box with Constants.DEFAULT_POSITION.
            if (objWatermark.xTextPosition == 0)
            {
                edtbx_xTextCoordinate.Text = "";
            }
            else
            {
                edtbx_xTextCoordinate.Text = objWatermark.xTextPosition.ToString();
            }

            if (objWatermark.yTextPosition == 0)
            {
                edtbx_yTextCoordinate.Text = "";
            }
            else
            {
                edtbx_yTextCoordinate.Text = objWatermark.yTextPosition.ToString();
            }

            if (objWatermark.name)
            {
                chkbx_name.Checked = true;
            }
            else
            {
                chkbx_name.Checked = false;
            }

            if (objWatermark.emailId)
            {
                chkbx_email.Checked = true;
            }
            else
            {
                chkbx_email.Checked = false;
            }

            if (objWatermark.companyName)
            {
                chkbx_companyName.Checked = true;
            }
            else
            {
                chkbx_companyName.Checked = false;
            }            
        }

        //This function constructs watermark text usked by user 
        private string GetWatermarkText(MailItemRecipients recipient, bool name, bool emailId, bool companyName)
        {
            // Joins the chosen details in a fixed order, full name, then email, then company, each
            // followed by Constants.BLANK_SPACE. Example: with name and company on, the text is
            // the full name, a space, the company name and a space. With every switch off, the
            // text is empty.
            string watermarkText = "";

            if (name)
            {
                watermarkText = watermarkText + recipient.FullName + Constants.BLANK_SPACE;
            }
            if (emailId)
            {
                watermarkText = watermarkText + recipient.EmailId + Constants.BLANK_SPACE;
            }
            if (companyName)
            {
                watermarkText = watermarkText + recipient.CompanyName + Constants.BLANK_SPACE;
            }

            return watermarkText;
        }

        //This function sets the font face selected by user 
        private BaseFont SetFontFace(string fontFace)
        {
            // Maps a lower-case font label to one of the standard PDF fonts, using the Cp1252
            // encoding without embedding. Unknown labels fall back to Helvetica. Example:
            // "times-bold" gives Times-Bold, whose PostScript name in lower case is "times-bold"
            // again, so saved and shown names map back to the same font.
            switch (fontFace)
            {
                case "helvetica": return BaseFont.CreateFont("Helvetica", "Cp1252", false);
                case "times-roman": return BaseFont.CreateFont("Times-Roman", "Cp1252", false);
                case "courier": return BaseFont.CreateFont("Courier", "Cp1252", false);
                case "times-bolditalic": return BaseFont.CreateFont("Times-BoldItalic", "Cp1252", false);
                case "courier-oblique": return BaseFont.CreateFont("Courier-Oblique", "Cp1252", false);
                case "courier-boldoblique": return BaseFont.CreateFont("Courier-BoldOblique", "Cp1252", false);
                case "helvetica-bold": return BaseFont.CreateFont("Helvetica-Bold", "Cp1252", false);
                case "helvetica-boldoblique": return BaseFont.CreateFont("Helvetica-BoldOblique", "Cp1252", false);
                case "times-italic": return BaseFont.CreateFont("Times-Italic", "Cp1252", false);
                case "times-bold": return BaseFont.CreateFont("Times-Bold", "Cp1252", false);
                case "symbol": return BaseFont.CreateFont("Symbol", "Cp1252", false);
                case "zapfdingbats": return BaseFont.CreateFont("ZapfDingbats", "Cp1252", false);
                default: return BaseFont.CreateFont("Helvetica", "Cp1252", false);
            }
        }

        //This function returns the color of font selected by user
        private Color SetFontColor(string fontColor)
        {
            // Maps the labels of the Font Color list to iTextSharp colors; any other text,
            // including an empty box, gives blue.
            switch (fontColor)
            {
                case "Blue": return Color.BLUE;
                case "Black": return Color.BLACK;
                case "Cyan": return Color.CYAN;
                case "Light Gray": return Color.LIGHT_GRAY;
                case "Gray": return Color.GRAY;
                case "Green": return Color.GREEN;
                case "Magenta": return Color.MAGENTA;
                case "Orange": return Color.ORANGE;
                case "Pink": return Color.PINK;
                case "Red": return Color.RED;
                case "White": return Color.WHITE;
                case "Yellow": return Color.YELLOW;
                default: return Color.BLUE;
            }
        }

        private void dd_profiles_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Switching profiles loads the newly picked profile into the ribbon, creating it
                // with defaults if its file is missing; the profileName field itself is updated by
                // Save Profile.
                this.LoadProfiles(dd_profiles.SelectedItem.Label);
            }

            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading profiles; Please close current window, exit Outlook and try again "); }
        }
       
        /// <summary>
        /// Writes the ribbon values into the file of the profile picked in the dropdown, in the
        /// same sixteen-line order LoadProfiles reads.
        /// </summary>
        private void btn_save_Click(object sender, RibbonControlEventArgs e)
        {
            profileName = dd_profiles.SelectedItem.Label;

            try
            {
                // A StreamWriter opened on a path replaces the contents of an existing file and
                // creates a missing one.
                StreamWriter writer = new StreamWriter(Constants.PROFILE_DIRECTORY + Constants.SEPARATOR + profileName + Constants.TEXT_FILE); //open the profile file

                if (chkbx_name.Checked)
                {
                    writer.WriteLine("true");
                }
                else
                {
                    writer.WriteLine("false");
                }
                if (chkbx_email.Checked)
                {
                    writer.WriteLine("true");
                }
                else
                {
                    writer.WriteLine("false");
                }
                if (chkbx_companyName.Checked)
                {
                    writer.WriteLine("true");
                }
                else
                {
                    writer.WriteLine("false");
                }
                writer.WriteLine(cbx_Opacity.Text);
                writer.WriteLine(cbx_angle.Text);
                writer.WriteLine(cbx_fontSize.Text);
                writer.WriteLine(cbx_FontColor.Text);
                writer.WriteLine(cbx_fontType.Text);
                writer.WriteLine(cbx_position.Text);

                // Unchecked foreground and first-page boxes are written as "null" rather than
                // "false"; LoadProfiles treats both the same, since only "true" checks a box.
                if (chbx_foreground.Checked)
                {
                    writer.WriteLine("true");
                }
                else
                {
                    writer.WriteLine("null");
                }

                // Empty boxes are written as the word "null", which LoadProfiles turns back into
                // empty text.
                if (edtbx_xcoord.Text.Trim() != "")
                {
                    writer.WriteLine(edtbx_xcoord.Text);
                }
                else
                {
                    writer.WriteLine("null");
                }

                if (edtbx_ycoord.Text.Trim() != "")
                {
                    writer.WriteLine(edtbx_ycoord.Text);
                }
                else
                {
                    writer.WriteLine("null");
                }

                if (edtbx_userText.Text.Trim() != "")
                {
                    writer.WriteLine(edtbx_userText.Text);
                }
                else
                {
                    writer.WriteLine("null");
                }

                if (edtbx_xTextCoordinate.Text.Trim() != "")
                {
                    writer.WriteLine(edtbx_xTextCoordinate.Text);
                }
                else
                {
                    writer.WriteLine("null");
                }

                if (edtbx_yTextCoordinate.Text.Trim() != "")
                {
                    writer.WriteLine(edtbx_yTextCoordinate.Text);
                }
                else
                {
                    writer.WriteLine("null");
                }

                if (chkbx_firstPage.Checked)
                {
                    writer.WriteLine("true");
                }
                else
                {
                    writer.WriteLine("null");
                }
                writer.Close();
            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while saving profiles; Please close current window, exit Outlook and try again "); }
            return;
        }
        
        /// <summary>
        /// Saves the files, their settings, the mail's subject and recipients and, with mail merge
        /// on, its HTML body into an XML template chosen in a save dialog. An existing template is
        /// updated in place.
        /// </summary>
        private void btn_saveTemplate_Click(object sender, RibbonControlEventArgs e)
        {
            //Get the window 
            Outlook.Application outlookApplication = Globals.ThisAddIn.Application;
            //Get the current item
            Outlook.MailItem mailItem = (Outlook.MailItem)outlookApplication.ActiveInspector().CurrentItem;

            try
            {
                saveTemplateDialog.Filter = "XML file (*.xml)|*.xml";
                saveTemplateDialog.InitialDirectory = Constants.TEMPLATE_DIRECTORY;
                if (saveTemplateDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    FileInfo fileInfo = new FileInfo(saveTemplateDialog.FileName);
                    // A new file first gets a minimal document: an XML declaration and an empty
                    // Template root with the chosen path as TemplateName, so it can be loaded
                    // below in the same way as an existing one.
                    if (fileInfo.Exists == false)
                    {
                        System.Xml.XmlTextWriter template = new System.Xml.XmlTextWriter(saveTemplateDialog.FileName, System.Text.Encoding.UTF8);
                        template.Formatting = Formatting.Indented;
                        template.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                        template.WriteStartElement("Template");
                        template.WriteAttributeString("TemplateName", saveTemplateDialog.FileName);
                        template.WriteFullEndElement();
                        template.Close();
                    }

                    //Open the file
                    XmlDocument template_document = new XmlDocument();
                    template_document.LoadXml(File.ReadAllText(saveTemplateDialog.FileName));

                    XmlNode node;

                    // Old File elements are emptied rather than deleted. btn_loadTemplate_Click
                    // skips File elements that have no children, so only the ones written now are
                    // read back.
                    XmlNodeList fileNameList = template_document.SelectNodes("/Template/File");
                    if (fileNameList != null)
                    {
                        foreach (XmlNode fileNode in fileNameList)
                        {
                            fileNode.RemoveAll();
                        }
                    }

                    //Code to get files added to DD file List
                    if (dd_fileList.Items.Count != Constants.ZERO)
                    {
                        // The selected file's entry is refreshed from the ribbon before saving, so
                        // changes still on screen reach the template.
                        Watermark _currentWatermark = watermarkList.Find(_watermark =>
                        {
                            if (_watermark.fileId == dd_fileList.SelectedItemIndex)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        });

                        int fileId = _currentWatermark.fileId;
                        string fileName = _currentWatermark.fileName;
                        string filePath = _currentWatermark.filePath;

                        watermarkList.Remove(_currentWatermark);

                        _currentWatermark = this.GetWatermarkParameters();
                        _currentWatermark.fileId = fileId;
                        _currentWatermark.fileName = fileName;
                        _currentWatermark.filePath = filePath;

                        watermarkList.Add(_currentWatermark);
                        //Do save for multiple watermarks

                        for (int itemCount = Constants.ZERO; itemCount < dd_fileList.Items.Count; itemCount++)
                        {
                            // Walks ids 0 to count-1 so the File elements appear in dropdown
                            // order.
                            Watermark toSave = watermarkList.Find(_watermark =>
                            {
                                if (_watermark.fileId == itemCount)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            });

                            XmlNode fileIdTag = template_document.CreateElement("FileId");
                            // The stored FileId is written, but loading ignores it and gives each
                            // file the next free id.
                            fileIdTag.InnerText = toSave.fileId.ToString();

                            XmlNode fileNameTag = template_document.CreateElement("FileName");
                            fileNameTag.InnerText = toSave.fileName;

                            XmlNode filePathTag = template_document.CreateElement("FilePath");
                            filePathTag.InnerText = toSave.filePath;

                            XmlNode userTextTag = template_document.CreateElement("UserText");
                            userTextTag.InnerText = toSave.userText;

                            XmlNode xTextPositionTag = template_document.CreateElement("XTextPosition");
                            xTextPositionTag.InnerText = toSave.xTextPosition.ToString();

                            XmlNode yTextPositionTag = template_document.CreateElement("YTextPosition");
                            yTextPositionTag.InnerText = toSave.yTextPosition.ToString();

                            XmlNode opacityTag = template_document.CreateElement("Opacity");
                            // Opacity is written as the stored fraction, such as 0.05, and loading
                            // reads it back into the same field without scaling.
                            opacityTag.InnerText = toSave.waterMarkFontOpacity.ToString();

                            XmlNode angleTag = template_document.CreateElement("Angle");
                            angleTag.InnerText = toSave.waterMarkRotation.ToString();

                            XmlNode fontSize = template_document.CreateElement("FontSize");
                            fontSize.InnerText = toSave.waterMarkFontSize.ToString();

                            XmlNode fontColor = template_document.CreateElement("FontColor");
                            // The color is written by name, matching the Font Color list. A color
                            // outside the twelve names leaves FontColor empty, which SetFontColor
                            // reads as blue.
                            if (toSave.waterMarkFontColor == Color.BLUE)
                            {
                                fontColor.InnerText = "Blue";
                            }
                            else if (toSave.waterMarkFontColor == Color.BLACK)
                            {
                                fontColor.InnerText = "Black";
                            }
                            else if (toSave.waterMarkFontColor == Color.CYAN)
                            {
                                fontColor.InnerText = "Cyan";
                            }
                            else if (toSave.waterMarkFontColor == Color.LIGHT_GRAY)
                            {
                                fontColor.InnerText = "Light Gray";
                            }
                            else if (toSave.waterMarkFontColor == Color.GRAY)
                            {
                                fontColor.InnerText = "Gray";
                            }
                            else if (toSave.waterMarkFontColor == Color.GREEN)
                            {
                                fontColor.InnerText = "Green";
                            }
                            else if (toSave.waterMarkFontColor == Color.MAGENTA)
                            {
                                fontColor.InnerText = "Magenta";
                            }
                            else if (toSave.waterMarkFontColor == Color.ORANGE)
                            {
                                fontColor.InnerText = "Orange";
                            }
                            else if (toSave.waterMarkFontColor == Color.PINK)
                            {
                                fontColor.InnerText = "Pink";
                            }
                            else if (toSave.waterMarkFontColor == Color.RED)
                            {
                                fontColor.InnerText = "Red";
                            }
                            else if (toSave.waterMarkFontColor == Color.WHITE)
                            {
                                fontColor.InnerText = "White";
                            }
                            else if (toSave.waterMarkFontColor == Color.YELLOW)
                            {
                                fontColor.InnerText = "Yellow";
                            }

                            XmlNode fontType = template_document.CreateElement("FontType");
                            // The font is saved under its lower-case PostScript name, the form
                            // SetFontFace accepts when the template is loaded.
                            fontType.InnerText = toSave.waterMarkFont.PostscriptFontName.ToLowerInvariant();

                            XmlNode position = template_document.CreateElement("Position");
                            position.InnerText = toSave.watermarkPosition;

                            XmlNode specificPosition = template_document.CreateElement("SpecificPosition");
                            // Booleans are written with ToString as True or False, which
                            // Convert.ToBoolean reads back.
                            specificPosition.InnerText = toSave.specificPosition.ToString();

                            XmlNode xPosition = template_document.CreateElement("XPosition");
                            xPosition.InnerText = toSave.xPosition.ToString();

                            XmlNode yPosition = template_document.CreateElement("YPosition");
                            yPosition.InnerText = toSave.yPosition.ToString();

                            XmlNode foreground = template_document.CreateElement("Foreground");
                            foreground.InnerText = toSave.GET_IN_FOREGROUND.ToString();

                            XmlNode firstPage = template_document.CreateElement("FirstPage");
                            firstPage.InnerText = toSave.GET_ON_FIRSTPAGE.ToString();

                            XmlNode name = template_document.CreateElement("Name");
                            name.InnerText = toSave.name.ToString();

                            XmlNode email = template_document.CreateElement("EmailId");
                            email.InnerText = toSave.emailId.ToString();

                            XmlNode company = template_document.CreateElement("CompanyName");
                            company.InnerText = toSave.companyName.ToString();

                            // Child order here sets the element order in the file; the loader
                            // matches by name, so the order does not affect loading.
                            node = template_document.CreateNode(XmlNodeType.Element, "File", null);
                            node.AppendChild(fileIdTag);
                            node.AppendChild(fileNameTag);
                            node.AppendChild(filePathTag);
                            node.AppendChild(userTextTag);
                            node.AppendChild(xTextPositionTag);
                            node.AppendChild(yTextPositionTag);
                            node.AppendChild(opacityTag);
                            node.AppendChild(angleTag);
                            node.AppendChild(fontSize);
                            node.AppendChild(fontColor);
                            node.AppendChild(fontType);
                            node.AppendChild(position);
                            node.AppendChild(specificPosition);
                            node.AppendChild(xPosition);
                            node.AppendChild(yPosition);
                            node.AppendChild(foreground);
                            node.AppendChild(firstPage);
                            node.AppendChild(name);
                            node.AppendChild(email);
                            node.AppendChild(company);

                            // Each File element is appended after whatever the root already holds,
                            // including the emptied ones.
                            template_document.DocumentElement.AppendChild(node);
                        }
                    }

                    //Saves mail merge data
                    node = template_document.SelectSingleNode("/Template/MailMerge");
                    if (node == null)
                    {
                        node = template_document.CreateNode(XmlNodeType.Element, "MailMerge", null);
                    }
                    else
                    {
                        node.RemoveAll();
                    }

                    XmlNode mailMergeCheckBox = template_document.CreateElement("MailMergeCheckbox");
                    XmlNode mailMergeBody = template_document.CreateElement("MailMergeBody");

                    // The mail's HTML body is stored only when mail merge is on; otherwise an
                    // empty body is stored, and loading then leaves the mail's body alone.
                    if (chbx_mailMerge.Checked == true)
                    {
                        mailMergeCheckBox.InnerText = "true";
                        mailMergeBody.InnerText = mailItem.HTMLBody;

                    }
                    if (chbx_mailMerge.Checked == false)
                    {
                        mailMergeCheckBox.InnerText = "false";
                        mailMergeBody.InnerText = "";

                    }
                    node.AppendChild(mailMergeCheckBox);
                    node.AppendChild(mailMergeBody);
                    template_document.DocumentElement.AppendChild(node);

                    node = template_document.SelectSingleNode("/Template/Recipients");
                    if (node == null)
                    {
                        node = template_document.CreateNode(XmlNodeType.Element, "Recipients", null);
                    }
                    else
                    {
                        node.RemoveAll();
                    }

                    // Recipients are stored by display name; loading joins them into the To line
                    // and resolves them again.
                    foreach (Outlook.Recipient recipient in mailItem.Recipients)
                    {
                        XmlNode toRecipient = template_document.CreateElement("Recipient");
                        toRecipient.InnerText = recipient.Name;
                        node.AppendChild(toRecipient);

                    }
                    template_document.DocumentElement.AppendChild(node);

                    //Save Mail Merge Subject Line                                
                    node = template_document.SelectSingleNode("/Template/Subject");
                    if (node == null)
                    {
                        node = template_document.CreateNode(XmlNodeType.Element, "Subject", null);
                    }
                    else
                    {
                        node.RemoveAll();
                    }

                    XmlNode mailSubject = template_document.CreateElement("SubjectLine");
                    mailSubject.InnerText = mailItem.Subject;

                    node.AppendChild(mailSubject);
                    template_document.DocumentElement.AppendChild(node);

                    // The whole document is written back to the chosen path.
                    template_document.Save(saveTemplateDialog.FileName);
                }

                else
                {
                    // A cancelled dialog writes nothing.
                    System.Windows.Forms.MessageBox.Show("Template not saved");
                    return;
                }

            }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while saving templates; Please close current window and try again "); }
        }

        /// <summary>
        /// Loads a template into the ribbon and the open mail. Its files are added after any
        /// already listed, then the mail merge state and body, recipients, subject and column
        /// choices are applied.
        /// </summary>
        private void btn_loadTemplate_Click(object sender, RibbonControlEventArgs e)
        {
            // The flag is set even when the dialog is cancelled; writing columns back also needs
            // templateFileName, which only a confirmed dialog sets.
            flagForLoadTemplates = true;

            Outlook.Application outlookApplication = Globals.ThisAddIn.Application;
            Outlook.MailItem mailItem = (Outlook.MailItem)outlookApplication.ActiveInspector().CurrentItem;

            try
            {
                openTemplateDialog.Filter = "xml files (*.xml)|*.xml";
                openTemplateDialog.InitialDirectory = Constants.TEMPLATE_DIRECTORY;

                if (openTemplateDialog.ShowDialog() == DialogResult.OK)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(File.ReadAllText(openTemplateDialog.FileName));

                    templateFileName = openTemplateDialog.FileName;

                    // Each File element with children becomes one Watermark; elements emptied by
                    // an earlier save have none and are skipped.
                    XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("File");
                    foreach (XmlNode file in xmlNodeList)
                    {
                        if (true == file.HasChildNodes)
                        {
                            Watermark _watermark = new Watermark();
                            foreach (XmlNode node in file)
                            {
                                // Elements are matched by name, so their order does not matter and
                                // unknown elements are ignored. The stored FileId is replaced by
                                // fileIndex, so loaded files follow those already listed. Example:
                                // with 2 files listed, a template with 3 files gives ids 2, 3 and
                                // 4.
                                if (node.Name == "FileId") { _watermark.fileId = fileIndex; }
                                else if (node.Name == "FileName") { _watermark.fileName = Path.GetFileName(node.InnerText); }
                                else if (node.Name == "FilePath") { _watermark.filePath = node.InnerText; }
                                else if (node.Name == "UserText") { _watermark.userText = node.InnerText; }
                                else if (node.Name == "XTextPosition") { _watermark.xTextPosition = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "YTextPosition") { _watermark.yTextPosition = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "Opacity") { _watermark.waterMarkFontOpacity = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "Angle") { _watermark.waterMarkRotation = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "FontSize") { _watermark.waterMarkFontSize = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "FontColor") { _watermark.waterMarkFontColor = SetFontColor(node.InnerText); }
                                else if (node.Name == "FontType") { _watermark.waterMarkFont = SetFontFace(node.InnerText); }
                                else if (node.Name == "Position") { _watermark.watermarkPosition = node.InnerText; }
                                else if (node.Name == "SpecificPosition") { _watermark.specificPosition = Convert.ToBoolean(node.InnerText); }
                                else if (node.Name == "XPosition") { _watermark.xPosition = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "YPosition") { _watermark.yPosition = Convert.ToSingle(node.InnerText); }
                                else if (node.Name == "Foreground") { _watermark.GET_IN_FOREGROUND = Convert.ToBoolean(node.InnerText); }
                                else if (node.Name == "FirstPage") { _watermark.GET_ON_FIRSTPAGE = Convert.ToBoolean(node.InnerText); }
                                else if (node.Name == "Name") { _watermark.name = Convert.ToBoolean(node.InnerText); }
                                else if (node.Name == "EmailId") { _watermark.emailId = Convert.ToBoolean(node.InnerText); }
                                else if (node.Name == "CompanyName") { _watermark.companyName = Convert.ToBoolean(node.InnerText); }
                            }
                            // watermarkText is reset as in GetWatermarkParameters, since templates
                            // do not store it.
                            _watermark.watermarkText = Constants.DUMMY_CONTENT;

                            watermarkList.Add(_watermark);
                            FileInfo fileInfo = new FileInfo(_watermark.filePath);
                            // The working copy is taken from the stored source path; a source file
                            // that no longer exists throws, and loading stops with the general
                            // message.
                            fileInfo.CopyTo(Constants.COPY_FILES + Constants.SEPARATOR + _watermark.fileName, true);

                            ribbonDropDownItem = Factory.CreateRibbonDropDownItem();
                            ribbonDropDownItem.Label = _watermark.fileName;
                            dd_fileList.Items.Add(ribbonDropDownItem);
                            // Each loaded file is selected and shown in turn, so after the loop
                            // the ribbon holds the last file's settings and currentFileIndex
                            // points at it.
                            dd_fileList.SelectedItem = ribbonDropDownItem;

                            LoadUIWithWatermarkParameters(_watermark);
                            currentFileIndex = fileIndex;
                            fileIndex++;
                        }
                    }


                    xmlNodeList = xmlDocument.GetElementsByTagName("MailMerge");
                    foreach (XmlNode node in xmlNodeList)
                    {
                        foreach (XmlNode mailMerge in node)
                        {
                            if (mailMerge.Name == "MailMergeCheckbox")
                            {
                                // A checked value turns on mail merge and enables the salutation
                                // list; a false value unchecks the box but leaves the list as it
                                // was.
                                chbx_mailMerge.Checked = Convert.ToBoolean(mailMerge.InnerText);
                                if (chbx_mailMerge.Checked)
                                {
                                    cbx_mailMergeSalutation.Enabled = true;
                                }
                            }

                            else if (mailMerge.Name == "MailMergeBody")
                            {
                                // An empty stored body leaves the mail's current body as it is.
                                if (mailMerge.InnerText != "")
                                {
                                    mailItem.BodyFormat = Outlook.OlBodyFormat.olFormatHTML;
                                    mailItem.HTMLBody = mailMerge.InnerText;
                                }
                            }
                        }
                    }

                    xmlNodeList = xmlDocument.GetElementsByTagName("Recipients");
                    string recipients = "";
                    foreach (XmlNode node in xmlNodeList)
                    {
                        foreach (XmlNode recipient in node)
                        {
                            if (recipient.Name == "Recipient")
                            {
                                // Names are joined with "; " after each one. Example: names A and
                                // B give "A; B; " as the To line, which ResolveAll then matches to
                                // address entries.
                                recipients = recipients + recipient.InnerText + "; ";
                            }
                        }
                    }

                    mailItem.To = recipients;
                    mailItem.Recipients.ResolveAll();

                    xmlNodeList = xmlDocument.GetElementsByTagName("Subject");
                    foreach (XmlNode node in xmlNodeList)
                    {
                        foreach (XmlNode subject in node)
                        {
                            if (subject.Name == "SubjectLine")
                            {
                                // The stored subject replaces the mail's subject.
                                mailItem.Subject = subject.InnerText;
                            }
                        }
                    }

                    //Logic to get selected columns 
                    xmlNodeList = xmlDocument.GetElementsByTagName("Columns");
                    // Column tags map to the indices used when they were written: 1 to 5 for first
                    // name, last name, full name, email and company, and 6 to 15 for Udf1Column to
                    // Udf10Column. They fill columnNumbersFromLoadTemplate, which the column
                    // picker receives on the next mail merge run.
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode node in xmlNodeList)
                        {
                            foreach (XmlNode columns in node)
                            {
                                if (columns.Name == "FirstNameColumn")
                                {
                                    columnNumbersFromLoadTemplate[1] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "LastNameColumn")
                                {
                                    columnNumbersFromLoadTemplate[2] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "FullNameColumn")
                                {
                                    columnNumbersFromLoadTemplate[3] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "EmailAddressColumn")
                                {
                                    columnNumbersFromLoadTemplate[4] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "CompanyNameColumn")
                                {
                                    columnNumbersFromLoadTemplate[5] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf1Column")
                                {
                                    columnNumbersFromLoadTemplate[6] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf2Column")
                                {
                                    columnNumbersFromLoadTemplate[7] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf3Column")
                                {
                                    columnNumbersFromLoadTemplate[8] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf4Column")
                                {
                                    columnNumbersFromLoadTemplate[9] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf5Column")
                                {
                                    columnNumbersFromLoadTemplate[10] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf6Column")
                                {
                                    columnNumbersFromLoadTemplate[11] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf7Column")
                                {
                                    columnNumbersFromLoadTemplate[12] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf8Column")
                                {
                                    columnNumbersFromLoadTemplate[13] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf9Column")
                                {
                                    columnNumbersFromLoadTemplate[14] = Convert.ToInt32(columns.InnerText);
                                }
                                if (columns.Name == "Udf10Column")
                                {
                                    columnNumbersFromLoadTemplate[15] = Convert.ToInt32(columns.InnerText);
                                }
                                 
                            }

                        }
                    }


                }

                else
                {
                    // A cancelled dialog loads nothing, though flagForLoadTemplates is already
                    // set.
                    System.Windows.Forms.MessageBox.Show("Template not loaded");
                    return;
                }
            }
            catch(FormatException)
            {
                // FormatException comes from number or boolean text that the Convert calls cannot
                // parse.
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading templates; Please save respective template again and reload");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Tuna Watermarking: Error while loading templates; Please close current window, exit Outlook and try again ");
            }
        }

        /// <summary>
        /// Keeps the salutation list enabled only while mail merge is checked.
        /// </summary>
        private void chbx_mailMerge_Click(object sender, RibbonControlEventArgs e)
        {
            if (chbx_mailMerge.Checked == true)
            {
                cbx_mailMergeSalutation.Enabled = true;
            }
            else if (chbx_mailMerge.Checked == false)
            {
                cbx_mailMergeSalutation.Enabled = false;
            }

        }
       
        /*
         * This function is called when salutation is selected by user 
         * 
         * Based on what choice user makes the salutation will be inserted
         * in {} at the cursor position of the mail body
         * 
         */
        private void cbx_mailMergeSalutation_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            Outlook.Application outlookApplication = Globals.ThisAddIn.Application;
            Outlook.Inspector outInspector = outlookApplication.ActiveInspector();
            Outlook.MailItem mailItem = (Outlook.MailItem)outInspector.CurrentItem;
            Microsoft.Office.Interop.Word.Document currentWordDoc;

            // The chosen label becomes the placeholder. Example: "First Name" inserts {First
            // Name}, the exact text that GetMailMergeSubject and GetMailMergeBody replace.
            string selectedValue = cbx_mailMergeSalutation.SelectedItem.Label;

            // Only a Word editor gives access to a document and its selection; other editor types
            // are ignored.
            if (outInspector.EditorType == Outlook.OlEditorType.olEditorWord)
            {
                // "Select" is the list's first entry and inserts nothing.
                if (selectedValue != "Select")
                {

                    currentWordDoc = (Microsoft.Office.Interop.Word.Document)mailItem.GetInspector.WordEditor;
                    Windows windows = currentWordDoc.Windows;
                    Selection currentWordSelection;

                    // The placeholder is inserted after the selection in each window of the
                    // message's Word document.
                    foreach (Window window in windows)
                    {
                        currentWordSelection = window.Selection;

                        currentWordSelection.InsertAfter("{" + selectedValue + "}");
                    }
                }
            }
        }



    }
}
