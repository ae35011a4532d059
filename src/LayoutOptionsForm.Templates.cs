/*
 * These are the event handlers and helpers behind the layout options dialog. Templates are read
 * into a fresh DisplayOptions with LoadSettings2 and written with SaveDisplayOptions2. The path of
 * the active template is kept in footer, and UpdateTitle shows it in the window caption. Most
 * handlers pair one of the form's list views with ListViewHelpers to move selected items up or
 * down, or pass true or false to SetAllItemsChecked. Other handlers show a preview image, convert
 * margin values when the unit combo changes, and build context menu items that carry their target
 * in Tag for the click handler to read back.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System;
using System.Windows.Forms;

using ObreRel.C3D.ProjectExplorer;
    sealed partial class LayoutOptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prepares SaveFileDialog01 with a title and a suggested file name, then shows it. The
        /// result is not read here; SaveTemplate reads SaveFileDialog01.FileName later.
        /// </summary>
        void SaveTemplateAs()
        {
            SaveFileDialog01.Title = "Save Layout Options Template As";

            // An empty footer means no template file is active, so a generic name is offered.
            // Otherwise only the file name of the current template path is suggested, e.g.
            // "C:\t\Road.ini" gives "Road.ini".
            if (footer == "")
            {
                SaveFileDialog01.FileName = "Template1.ini";
            }
            else
            {
                SaveFileDialog01.FileName = System.IO.Path.GetFileName(footer);
            }

            SaveFileDialog01.ShowDialog();
        }

        /// <summary>
        /// Asks for a template file and loads it only when the user confirms with OK. Cancelling
        /// leaves the current options and title as they are.
        /// </summary>
        void BrowseTemplate(Object sender, System.EventArgs e)
        {
            OpenFileDialog01.Title = "Open Layout Options Template";
            DialogResult result = default(DialogResult);
            // The name is cleared before each open, so the dialog never starts with a file name
            // left over from an earlier browse.
            OpenFileDialog01.FileName = "";
            result = OpenFileDialog01.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                LoadTemplate(OpenFileDialog01.FileName);
            }
        }



        /// <summary>
        /// Reads the file into a new DisplayOptions object, not into the one the form is using.
        /// This way a failed read cannot leave the form's options half overwritten.
        /// </summary>
        internal void LoadTemplate(string fileName)
        {
            DisplayOptions options = new ObreRel.C3D.ProjectExplorer.DisplayOptions();
            bool loaded = default(bool);
            loaded = options.LoadSettings2(fileName);

            // On success, the order is: record the path, refresh the caption, swap in the loaded
            // options, then push them to the controls. LoadOptionsToControls runs after the swap,
            // so it sees the new displayOptions.
            if (loaded)
            {
                footer = fileName;
                UpdateTitle();
                displayOptions = options;
                LoadOptionsToControls();
            }
            else
            {
                // When LoadSettings2 returns false, footer, displayOptions and the controls are
                // all left untouched, which matches what the message tells the user.
                System.Windows.Forms.MessageBox.Show("An error occurred whilst reading this file. No settings have been changed.", "ProjectExplorer for AutoCAD Civil 3D", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sets the window caption from footer. An empty footer gives the plain caption; otherwise
        /// only the template's file name is added in brackets, never the full path.
        /// </summary>
        void UpdateTitle()
        {
            if (footer == "")
            {
                this.Text = "ProjectExplorer for AutoCAD Civil 3D | Layout Options";
            }
            else
            {
                this.Text = "ProjectExplorer for AutoCAD Civil 3D | Layout Options [" + System.IO.Path.GetFileName(footer) + "]";
            }
        }

        /// <summary>
        /// Writes the current options to the file chosen in SaveFileDialog01. Only a successful
        /// write updates footer and the caption. The handler never sets e.Cancel, so a failed save
        /// does not keep the dialog open.
        /// </summary>
        void SaveTemplate(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            string fileName = SaveFileDialog01.FileName;
            bool saved = default(bool);
            new SettingsReader(fileName);
            // SaveDisplayOptions runs before SaveDisplayOptions2, so anything it changes in
            // displayOptions is part of what gets written.
            SaveDisplayOptions();
            saved = displayOptions.SaveDisplayOptions2(fileName);

            // A false result from SaveDisplayOptions2 leaves footer unchanged. The caption keeps
            // showing the previously active template, or none.
            if ((saved == true))
            {
                footer = fileName;
                UpdateTitle();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("An error occurred whilst saving this file. ", "ProjectExplorer for AutoCAD Civil 3D", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Resets displayOptions and reloads the controls from it, then clears footer. The caption
        /// therefore drops the template file name, and the next SaveTemplateAs offers
        /// "Template1.ini".
        /// </summary>
        void ResetTemplate(Object sender, System.EventArgs e)
        {
            displayOptions.ResetOptions();
            LoadOptionsToControls();
            footer = "";
            UpdateTitle();
        }

        /// <summary>
        /// Same reset and reload as ResetTemplate, but footer and the caption are kept. The
        /// template path stays associated even though its settings are no longer shown.
        /// </summary>
        void ResetAndRefresh(Object sender, System.EventArgs e)
        {
            displayOptions.ResetOptions();
            LoadOptionsToControls();
        }

        /// <summary>
        /// Despite the Open and Print names, each handler in this run only moves the selected items
        /// of one list view. The Open variants move them up with MoveSelectedItemsUp and the Print
        /// variants move them down; here the list view is ListView17.
        /// </summary>
        void OpenLayoutFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView17);
        }

        void PrintLayoutFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView17);
        }

        void OpenTemplateFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView01);
        }

        void PrintTemplateFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView01);
        }

        /// <summary>
        /// The Apply and Revert handlers only call SetAllItemsChecked on one list view, with true
        /// for Apply and false for Revert. ListView17 is handled here.
        /// </summary>
        void ApplyLayoutFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView17, true);
        }

        void RevertLayoutFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView17, false);
        }

        void ApplyTemplateFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView01, true);
        }

        void RevertTemplateFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView01, false);
        }

        /// <summary>
        /// Each list view gets the same four handlers, for example ListView20 here and in
        /// ApplySheetFile and RevertSheetFile. To change how one list behaves, edit only the
        /// handlers that name it.
        /// </summary>
        void OpenSheetFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView20);
        }

        void PrintSheetFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView20);
        }

        void OpenViewFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView19);
        }

        void PrintViewFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView19);
        }

        void OpenProfileFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView05);
        }

        void PrintProfileFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView05);
        }

        void OpenStyleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView09);
        }

        void PrintStyleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView09);
        }

        void ApplySheetFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView20, true);
        }

        void RevertSheetFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView20, false);
        }

        void ApplyStyleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView09, true);
        }

        void RevertStyleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView09, false);
        }

        void ApplyViewFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView19, true);
        }

        void RevertViewFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView19, false);
        }

        void ApplyProfileFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView05, true);
        }

        void RevertProfileFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView05, false);
        }

        void OpenMarginFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView02);
        }

        void PrintMarginFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView02);
        }

        void OpenColumnFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView11);
        }

        void PrintColumnFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView11);
        }

        void ApplyColumnFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView11, true);
        }

        void RevertColumnFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView11, false);
        }

        void ApplyMarginFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView02, true);
        }

        void RevertMarginFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView02, false);
        }

        void OpenHeaderFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView06);
        }

        void PrintHeaderFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView06);
        }

        void OpenFooterFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView10);
        }

        void PrintFooterFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView10);
        }

        void OpenBorderFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView18);
        }

        void PrintBorderFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView18);
        }

        void ApplyHeaderFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView06, true);
        }

        void RevertHeaderFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView06, false);
        }

        void ApplyFooterFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView10, true);
        }

        void RevertFooterFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView10, false);
        }

        void ApplyBorderFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView18, true);
        }

        void RevertBorderFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView18, false);
        }

        /// <summary>
        /// ListView15 and ListView16 use the same pattern: the Open variant moves items up, the
        /// Print variant moves them down, and the Apply and Revert variants pass true and false to
        /// SetAllItemsChecked.
        /// </summary>
        void OpenFontFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView15);
        }

        void PrintFontFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView15);
        }

        void OpenColorFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView16);
        }

        void PrintColorFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView16);
        }

        void OpenSpacingFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView08);
        }

        void PrintSpacingFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView08);
        }

        void OpenScaleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView21);
        }

        void PrintScaleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView21);
        }

        void ApplyFontFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView15, true);
        }

        void RevertFontFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView15, false);
        }

        void ApplyColorFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView16, true);
        }

        void RevertColorFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView16, false);
        }

        void ApplySpacingFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView08, true);
        }

        void RevertSpacingFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView08, false);
        }

        void ApplyScaleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView21, true);
        }

        void RevertScaleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView21, false);
        }

        void OpenGridFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView13);
        }

        void PrintGridFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView13);
        }

        void OpenTitleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView04);
        }

        void PrintTitleFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView04);
        }

        void OpenNoteFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView03);
        }

        void PrintNoteFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView03);
        }

        void ApplyGridFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView13, true);
        }

        void RevertGridFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView13, false);
        }

        void ApplyTitleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView04, true);
        }

        void RevertTitleFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView04, false);
        }

        void ApplyNoteFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView03, true);
        }

        void RevertNoteFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView03, false);
        }

        void OpenLegendFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView12);
        }

        void PrintLegendFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView12);
        }

        void OpenTableFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView14);
        }

        void PrintTableFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView14);
        }

        void OpenImageFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView07);
        }

        void PrintImageFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView07);
        }

        void ApplyLegendFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView12, true);
        }

        void RevertLegendFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView12, false);
        }

        void ApplyTableFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView14, true);
        }

        void RevertTableFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView14, false);
        }

        void ApplyImageFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView07, true);
        }

        void RevertImageFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView07, false);
        }

        /// <summary>
        /// The numbering of the list views does not follow handler order. Link uses ListView26,
        /// Mark uses ListView24 and Tag uses ListView25, so check the name inside each body before
        /// rewiring.
        /// </summary>
        void OpenLinkFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView26);
        }

        void PrintLinkFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView26);
        }

        void OpenMarkFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView24);
        }

        void PrintMarkFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView24);
        }

        void OpenTagFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView25);
        }

        void PrintTagFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView25);
        }

        void ApplyTagFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView25, true);
        }

        void RevertTagFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView25, false);
        }

        void ApplyMarkFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView24, true);
        }

        void RevertMarkFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView24, false);
        }

        void ApplyLinkFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView26, true);
        }

        void RevertLinkFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView26, false);
        }

        void OpenRulerFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView22);
        }

        void PrintRulerFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView22);
        }

        void OpenGuideFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsUp(ListView23);
        }

        void PrintGuideFile(Object sender, System.EventArgs e)
        {
            ListViewHelpers.MoveSelectedItemsDown(ListView23);
        }

        void ApplyRulerFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView22, true);
        }

        void RevertRulerFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView22, false);
        }

        void ApplyGuideFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView23, true);
        }

        void RevertGuideFile(Object sender, System.EventArgs e)
        {
            SetAllItemsChecked(ListView23, false);
        }

        /// <summary>
        /// Shows OpenFileDialog02 and previews the chosen file. Any result other than OK passes ""
        /// instead, so cancelling also clears an earlier preview.
        /// </summary>
        void ImportTemplate(Object sender, System.EventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            result = OpenFileDialog02.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                ShowPreview(OpenFileDialog02.FileName);
            }
            else
            {
                ShowPreview("");
            }
        }

        /// <summary>
        /// PictureBox01.Name holds the full path of the previewed file, and Button12 shows just its
        /// file name. An empty path clears both and turns the button text back to "Browse...".
        /// </summary>
        void ShowPreview(string fileName)
        {
            // Both tests are evaluated. File.Exists returns false for an empty string, so "" and a
            // path that no longer exists both end in the cleared state.
            if ((fileName == "" | (System.IO.File.Exists(fileName) == false)))
            {
                PictureBox01.ImageLocation = "";
                Button12.Text = "Browse...";
                PictureBox01.Name = "";
                return;
            }
            else
            {
                // ImageLocation is given the path, so PictureBox01 loads the image from the file.
                // A file that exists but is not a readable image still gets past the check above.
                PictureBox01.ImageLocation = fileName;
                Button12.Text = System.IO.Path.GetFileName(fileName);
                PictureBox01.Name = fileName;
            }
        }

        /// <summary>
        /// Truncates NumericUpDown04.Value to an int before passing it on, e.g. 3.7 becomes 3.
        /// ApplyNameAndCopies makes the same call.
        /// </summary>
        void SaveNameAndCopies(Object sender, System.EventArgs e)
        {
            SetFontSelection(ComboBox01.Text, (int)(NumericUpDown04.Value));
        }

        /// <summary>
        /// The handler acts only while RadioButton05 is checked, so a change that leaves it
        /// unchecked does not run UpdateControlStates. The next four handlers do the same for
        /// RadioButton04, 03, 01 and 02.
        /// </summary>
        void OnOptionOneChanged(Object sender, System.EventArgs e)
        {
            if (RadioButton05.Checked == true)
            {
                UpdateControlStates();
            }
        }

        void OnOptionTwoChanged(Object sender, System.EventArgs e)
        {
            if (RadioButton04.Checked == true)
            {
                UpdateControlStates();
            }
        }

        void OnOptionThreeChanged(Object sender, System.EventArgs e)
        {
            if (RadioButton03.Checked == true)
            {
                UpdateControlStates();
            }
        }

        void OnOptionFourChanged(Object sender, System.EventArgs e)
        {
            if (RadioButton01.Checked == true)
            {
                UpdateControlStates();
            }
        }

        void OnOptionFiveChanged(Object sender, System.EventArgs e)
        {
            if (RadioButton02.Checked == true)
            {
                UpdateControlStates();
            }
        }

        /// <summary>
        /// Converts the margin values from the old unit to the newly selected one, repopulates
        /// through PopulateUnitCombo, and only then records the new index in Mode.
        /// </summary>
        void OnUnitChanged(Object sender, System.EventArgs e)
        {
            int selectedIndex = default(int);
            // ApplyMarginUnits compares Mode, which still holds the previous index, with the new
            // ComboBox03 selection. Calling it after Mode is updated would make the two equal, and
            // no conversion would happen.
            ApplyMarginUnits();

            selectedIndex = ComboBox02.SelectedIndex;
            PopulateUnitCombo(ComboBox03.SelectedIndex, selectedIndex);
            // Mode now matches ComboBox03.SelectedIndex, so the next unit change converts from
            // this unit.
            Mode = ComboBox03.SelectedIndex;
        }

        /// <summary>
        /// Converts eight margin controls between centimetres and inches, based on the move from
        /// Mode to ComboBox03.SelectedIndex, and relabels both group boxes.
        /// </summary>
        void ApplyMarginUnits()
        {
            int currentMode = Mode;

            // Only two moves convert anything: from Mode 0 to index 1, and from a non-zero Mode to
            // index 0. Every other pair leaves the values and labels as they are.
            if ((currentMode == 0))
            {
                if (ComboBox03.SelectedIndex == 1)
                {
                    GroupBox34.Text = "Page Margins (inches)";
                    // Multiplying by 0.393701 turns centimetres into inches, e.g. 2.54 becomes
                    // 1.0000005. Each result must fit the control's Minimum and Maximum, or
                    // setting Value throws.
                    NumericUpDown07.Value = NumericUpDown07.Value * (decimal)0.393701;
                    NumericUpDown08.Value = NumericUpDown08.Value * (decimal)0.393701;
                    NumericUpDown09.Value = NumericUpDown09.Value * (decimal)0.393701;
                    NumericUpDown18.Value = NumericUpDown18.Value * (decimal)0.393701;
                    NumericUpDown17.Value = NumericUpDown17.Value * (decimal)0.393701;
                    NumericUpDown20.Value = NumericUpDown20.Value * (decimal)0.393701;
                    GroupBox41.Text = "Cell Margins (inches)";
                    NumericUpDown10.Value = NumericUpDown10.Value * (decimal)0.393701;
                    NumericUpDown19.Value = NumericUpDown19.Value * (decimal)0.393701;
                }
            }
            else if (ComboBox03.SelectedIndex == 0)
            {
                // Multiplying by 2.54 turns inches into centimetres, e.g. 1 becomes 2.54. A round
                // trip from 1 inch to centimetres and back leaves 1.0000005 in Value.
                GroupBox34.Text = "Page Margins (cm)";
                NumericUpDown07.Value = NumericUpDown07.Value * (decimal)2.54;
                NumericUpDown08.Value = NumericUpDown08.Value * (decimal)2.54;
                NumericUpDown09.Value = NumericUpDown09.Value * (decimal)2.54;
                NumericUpDown18.Value = NumericUpDown18.Value * (decimal)2.54;
                NumericUpDown17.Value = NumericUpDown17.Value * (decimal)2.54;
                NumericUpDown20.Value = NumericUpDown20.Value * (decimal)2.54;
                // Cell margins use the same factor as page margins, so all eight controls always
                // share one unit.
                GroupBox41.Text = "Cell Margins (cm)";
                NumericUpDown10.Value = NumericUpDown10.Value * (decimal)2.54;
                NumericUpDown19.Value = NumericUpDown19.Value * (decimal)2.54;
            }
        }

        /// <summary>
        /// Does exactly what SaveNameAndCopies does, with ComboBox01.Text and NumericUpDown04.Value
        /// truncated to an int.
        /// </summary>
        void ApplyNameAndCopies(Object sender, System.EventArgs e)
        {
            SetFontSelection(ComboBox01.Text, (int)(NumericUpDown04.Value));
        }

        /// <summary>
        /// RefreshOnEventA through RefreshOnEventE all just call UpdateControlStates, so any
        /// control wired to one of them refreshes the enabled states the same way.
        /// </summary>
        void RefreshOnEventA(Object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        void RefreshOnEventB(Object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        void RefreshOnEventC(Object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        void RefreshOnEventD(Object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        void RefreshOnEventE(Object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        /// <summary>
        /// Builds a Rename item that is enabled only when exactly one item is selected. It stores
        /// the first selected item in Tag, where BeginRenameItem finds it.
        /// </summary>
        ToolStripMenuItem CreateRenameMenuItem(ListView listView)
        {
            ToolStripMenuItem item = default(ToolStripMenuItem);
            item = new System.Windows.Forms.ToolStripMenuItem();
            item.Enabled = (listView.SelectedItems.Count == 1) ? true : false;
            item.Text = "Rename";
            // With no selection, Tag is null. With several items selected, Tag still holds the
            // first one, but the item is disabled.
            item.Tag = (listView.SelectedItems.Count > 0) ? listView.SelectedItems[0] : null;
            item.Click += new System.EventHandler(BeginRenameItem);
            return item;
        }

        /// <summary>
        /// Builds an always-enabled Select All item whose Tag is the list view itself.
        /// SelectAllItems casts Tag back to a ListView.
        /// </summary>
        ToolStripMenuItem CreateSelectAllMenuItem(ListView listView)
        {
            ToolStripMenuItem item = default(ToolStripMenuItem);
            item = new System.Windows.Forms.ToolStripMenuItem();
            item.Enabled = true;
            item.Text = "Select All";
            // The click handler depends on Tag being a ListView. Any other value in Tag makes the
            // cast in SelectAllItems throw.
            item.Tag = listView;
            item.Click += new System.EventHandler(SelectAllItems);
            return item;
        }

        /// <summary>
        /// Builds an always-enabled Select None item, with the same Tag rule as Select All.
        /// </summary>
        ToolStripMenuItem CreateSelectNoneMenuItem(ListView listView)
        {
            ToolStripMenuItem item = default(ToolStripMenuItem);
            item = new System.Windows.Forms.ToolStripMenuItem();
            item.Enabled = true;
            item.Text = "Select None";
            item.Tag = listView;
            item.Click += new System.EventHandler(ClearItemSelection);
            return item;
        }

        /// <summary>
        /// Sets Selected to true on every item in the list view stored in the clicked menu item's
        /// Tag. An empty list leaves the loop with nothing to do.
        /// </summary>
        void SelectAllItems(Object sender, System.EventArgs e)
        {
            ListView listView = (ListView)((ToolStripMenuItem)sender).Tag;
            ListViewItem listItem;

            foreach (ListViewItem loopItem in listView.Items)
            {
                listItem = loopItem;
                listItem.Selected = true;
            }
        }

        /// <summary>
        /// Deselects every item in the list view stored in the menu item's Tag. Clearing
        /// SelectedItems removes the selection but leaves the items in the list.
        /// </summary>
        void ClearItemSelection(Object sender, System.EventArgs e)
        {
            ListView listView = (ListView)((ToolStripMenuItem)sender).Tag;
            listView.SelectedItems.Clear();
        }

        /// <summary>
        /// Starts label editing on the item that CreateRenameMenuItem stored in Tag. The owning
        /// list view must allow label editing for BeginEdit to work.
        /// </summary>
        void BeginRenameItem(Object sender, System.EventArgs e)
        {
            ListViewItem listItem = (ListViewItem)((ToolStripMenuItem)sender).Tag;

            // Tag is null when the menu was built with nothing selected, so this check skips the
            // edit in that case.
            if (listItem != null)
            {
                listItem.BeginEdit();
            }
        }

        /// <summary>
        /// Builds a Justify Left item that is enabled when at least one item is selected, and
        /// attaches OnJustifyLeftClick.
        /// </summary>
        ToolStripMenuItem CreateJustifyLeftMenuItem(ListView listView)
        {
            ToolStripMenuItem item = default(ToolStripMenuItem);
            item = new System.Windows.Forms.ToolStripMenuItem();
            item.Enabled = (listView.SelectedItems.Count > 0) ? true : false;
            item.Text = "Justify Left";
            // Tag holds the list view's SelectedItems collection, not a single item, so the click
            // handler receives every selected item.
            item.Tag = listView.SelectedItems;
            item.Click += new System.EventHandler(OnJustifyLeftClick);
            return item;
        }
    }
