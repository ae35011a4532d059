using System;
using System.Windows.Forms;

internal sealed partial class LayoutOptionsForm : Form
{
    /// <summary>
    /// Every selected item gets the same alignment. The collection is read when the click happens,
    /// so it holds whatever is selected at that moment. An empty selection changes nothing. Each
    /// item must have at least two subitems, or indexing SubItems[1] throws.
    /// </summary>
    private void OnJustifyLeftClick(Object sender, EventArgs e)
    {

        // Tag must hold the SelectedListViewItemCollection stored by the matching Create method;
        // any other sender or Tag makes this cast throw.
        var selectedListViewItems = (ListView.SelectedListViewItemCollection)((ToolStripMenuItem)sender).Tag;

        foreach (ListViewItem listViewItem in selectedListViewItems)
        {
            //Set the column value (subitems[1]
            listViewItem.SubItems[1].Text = GetAlignmentName(HorizontalAlignment.Left);

            //Save the column definition
            listViewItem.SubItems[1].Tag = HorizontalAlignment.Left;
        }

    }

    /// <summary>
    /// Same as the left handler, with right alignment. Text and Tag must stay in step, because Text
    /// is only the displayed name and Tag keeps the HorizontalAlignment value.
    /// </summary>
    private void OnJustifyRightClick(Object sender, EventArgs e)
    {

        // Reads the collection stored in Tag when the menu was built, not the list view itself.
        var selectedListViewItems = (ListView.SelectedListViewItemCollection)((ToolStripMenuItem)sender).Tag;

        foreach (ListViewItem listViewItem in selectedListViewItems)
        {
            //Set the column value (subitems[1]
            listViewItem.SubItems[1].Text = GetAlignmentName(HorizontalAlignment.Right);

            //Save the column definition
            listViewItem.SubItems[1].Tag = HorizontalAlignment.Right;
        }

    }

    /// <summary>
    /// Builds a new item each time the menu opens, so its Enabled state matches the selection at
    /// that moment.
    /// </summary>
    private ToolStripMenuItem CreateJustifyRightMenuItem(ListView listView)
    {
        //Make the tool strip menu item
        var tsmiRight = new ToolStripMenuItem();

        //Define the tool strip menu item caption
        tsmiRight.Text = "Justify Right";

        //Enable the tool strip menu item when at least one list view item is selected
        var atLeastOneItemIsSelected = listView.SelectedItems.Count > 0;
        // With nothing selected the item is greyed out, so the click handler never runs on an
        // empty selection from this menu.
        tsmiRight.Enabled = atLeastOneItemIsSelected;

        //Save the selected list view items collection
        tsmiRight.Tag = listView.SelectedItems;

        //Define the tool strip menu item click event
        tsmiRight.Click += OnJustifyRightClick;


        //Return the tool strip menu item
        return tsmiRight;
    }

    /// <summary>
    /// Same as the left handler, with centre alignment. Text and Tag are written together, so
    /// either one can be read back later.
    /// </summary>
    private void OnJustifyCenterClick(Object sender, EventArgs e)
    {

        // The cast depends on the Tag set in CreateJustifyCenterMenuItem.
        var selectedListViewItems = (ListView.SelectedListViewItemCollection)((ToolStripMenuItem)sender).Tag;

        foreach (ListViewItem listViewItem in selectedListViewItems)
        {
            //Set the column value (subitems[1]
            listViewItem.SubItems[1].Text = GetAlignmentName(HorizontalAlignment.Center);

            //Save the column definition
            listViewItem.SubItems[1].Tag = HorizontalAlignment.Center;
        }

    }

    /// <summary>
    /// Follows the same pattern as the right item. Only the caption, the alignment and the handler
    /// differ, so any change here has to be made in all three.
    /// </summary>
    private ToolStripMenuItem CreateJustifyCenterMenuItem(ListView listView)
    {
        //Make the tool strip menu item
        var tsmiCenter = new ToolStripMenuItem();

        //Define the tool strip menu item caption
        tsmiCenter.Text = "Justify Center";

        //Enable the tool strip menu item when at least one list view item is selected
        var atLeastOneItemIsSelected = listView.SelectedItems.Count > 0;
        // Enabled only while at least one list view item is selected.
        tsmiCenter.Enabled = atLeastOneItemIsSelected;

        //Save the selected list view items collection
        tsmiCenter.Tag = listView.SelectedItems;

        //Define the tool strip menu item click event
        tsmiCenter.Click += OnJustifyCenterClick;


        //Return the tool strip menu item
        return tsmiCenter;
    }

    /// <summary>
    /// Rebuilds the whole menu on each Opening event, so every item is created against the current
    /// selection of the given list view.
    /// </summary>
    private void PopulateContextMenu(ListView listView, System.ComponentModel.CancelEventArgs e, ContextMenuStrip contextMenu)
    {
        //Clear the context menu strip items
        contextMenu.Items.Clear();

        //Add the context menu tool strip items
        contextMenu.Items.Add(CreateRenameMenuItem(listView));
        // Separators split the menu into three groups: rename, then selection, then justification.
        contextMenu.Items.Add(new ToolStripSeparator());
        contextMenu.Items.Add(CreateSelectAllMenuItem(listView));
        contextMenu.Items.Add(CreateSelectNoneMenuItem(listView));
        contextMenu.Items.Add(new ToolStripSeparator());
        contextMenu.Items.Add(CreateJustifyLeftMenuItem(listView));
        contextMenu.Items.Add(CreateJustifyCenterMenuItem(listView));
        contextMenu.Items.Add(CreateJustifyRightMenuItem(listView));

        // Leaves the Opening event uncancelled, so the menu is shown with the items just built.
        e.Cancel = false;
    }


    /// <summary>
    /// Each opening handler ties one list view to one strip. The right-click handler for the same
    /// pair must name the same list view and strip, or the menu will act on a different list.
    /// </summary>
    private void OnOpeningFirstMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView17, e, ContextMenuStrip01);

     /// <summary>
     /// Binds ListView01 to ContextMenuStrip02. The list view and strip numbers are not paired by
     /// number, so check every pair by name.
     /// </summary>
     private void OnOpeningSecondMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView01, e, ContextMenuStrip02);

    private void OnOpeningThirdMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView20, e, ContextMenuStrip03);

     private void OnOpeningFourthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView09, e, ContextMenuStrip04);

    private void OnOpeningFifthMenu(Object sender,System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView19, e, ContextMenuStrip05);

    private void OnOpeningSixthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView05, e, ContextMenuStrip06);

     private void OnOpeningSeventhMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView11, e, ContextMenuStrip07);

    private void OnOpeningEighthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView02, e, ContextMenuStrip08);

     private void OnOpeningNinthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView06, e, ContextMenuStrip09);

    private void OnOpeningTenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView10, e, ContextMenuStrip10);

     private void OnOpeningEleventhMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView18, e, ContextMenuStrip11);

    private void OnOpeningTwelfthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView15, e, ContextMenuStrip12);

    private void OnOpeningThirteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView16, e, ContextMenuStrip13);

     private void OnOpeningFourteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView08, e, ContextMenuStrip14);

     private void OnOpeningFifteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView21, e, ContextMenuStrip15);

     private void OnOpeningSixteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView13, e, ContextMenuStrip16);

    private void OnOpeningSeventeenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView04, e, ContextMenuStrip17);

     private void OnOpeningEighteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView03, e, ContextMenuStrip18);

     private void OnOpeningNineteenthMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView12, e, ContextMenuStrip19);

     private void OnOpeningTwentiethMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView14, e, ContextMenuStrip20);

    private void OnOpeningTwentyFirstMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView07, e, ContextMenuStrip21);

    private void OnOpeningTwentySecondMenu(Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView22, e, ContextMenuStrip22);

    private void OnOpeningTwentyThirdMenu (Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView23, e, ContextMenuStrip23);

    /// <summary>
    /// This pair binds ListView26 to ContextMenuStrip27. ShowTwentyFifthMenuOnRightClick also uses
    /// it.
    /// </summary>
    private void OnOpeningTwentyFourthMenu (Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView26, e, ContextMenuStrip27);

    /// <summary>
    /// ListView24 goes with ContextMenuStrip26, the same pair used by
    /// ShowTwentyFourthMenuOnRightClick.
    /// </summary>
    private void OnOpeningTwentyFifthMenu (Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView24, e, ContextMenuStrip26);

    /// <summary>
    /// ListView25 goes with ContextMenuStrip25, the same pair used by
    /// ShowTwentySixthMenuOnRightClick.
    /// </summary>
    private void OnOpeningTwentySixthMenu (Object sender, System.ComponentModel.CancelEventArgs e)
    => PopulateContextMenu(ListView25, e, ContextMenuStrip25);

    /// <summary>
    /// Shows the menu only when the right click lands on the focused item. A click on empty space
    /// in the list opens nothing.
    /// </summary>
    private void ShowFirstMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            // FocusedItem has to be non-null here, because its Bounds are read without a check.
            // e.Location is in list view client coordinates, and so are the item bounds.
            if (ListView17.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                // Cursor.Position is in screen coordinates, which is what Show(Point) takes.
                // Showing the strip raises Opening, and that rebuilds its items.
                ContextMenuStrip01.Show(Cursor.Position);
            }
        }
    }
    
    /// <summary>
    /// Same check as the first handler, for ListView01 and ContextMenuStrip02.
    /// </summary>
    private void ShowSecondMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView01.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip02.Show(Cursor.Position);
            }
        }
    }

    private void ShowThirdMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView20.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip03.Show(Cursor.Position);
            }
        }
    }

    private void ShowFourthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView09.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip04.Show(Cursor.Position);
            }
        }
    }
    
    private void ShowFifthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView19.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip05.Show(Cursor.Position);
            }
        }
    }

    private void ShowSixthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView05.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip06.Show(Cursor.Position);
            }
        }
    }


    private void ShowSeventhMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView11.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip07.Show(Cursor.Position);
            }
        }
    }
    
    private void ShowEighthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView02.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip08.Show(Cursor.Position);
            }
        }
    }

    private void ShowNinthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView06.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip09.Show(Cursor.Position);
            }
        }
    }

    private void ShowTenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView10.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip10.Show(Cursor.Position);
            }
        }
    }

    private void ShowEleventhMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView18.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip11.Show(Cursor.Position);
            }
        }
    }

    private void ShowTwelfthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView15.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip12.Show(Cursor.Position);
            }
        }
    }

    private void ShowThirteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView16.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip13.Show(Cursor.Position);
            }
        }
    }

    private void ShowFourteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView08.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip14.Show(Cursor.Position);
            }
        }
    }

    private void ShowFifteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView21.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip15.Show(Cursor.Position);
            }
        }
    }

    private void ShowSixteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView13.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip16.Show(Cursor.Position);
            }
        }
    }


    private void ShowSeventeenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView04.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip17.Show(Cursor.Position);
            }
        }
    }

    private void ShowEighteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView03.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip18.Show(Cursor.Position);
            }
        }
    }
    

    private void ShowNineteenthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView12.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip19.Show(Cursor.Position);
            }
        }
    }

    private void ShowTwentiethMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView14.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip20.Show(Cursor.Position);
            }
        }
    }

    private void ShowTwentyFirstMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView07.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip21.Show(Cursor.Position);
            }
        }
    }

    private void ShowTwentySecondMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView22.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip22.Show(Cursor.Position);
            }
        }
    }
    

    private void ShowTwentyThirdMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView23.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip23.Show(Cursor.Position);
            }
        }
    }

    /// <summary>
    /// Uses ListView25 with ContextMenuStrip25, the same pair as OnOpeningTwentySixthMenu.
    /// </summary>
    private void ShowTwentySixthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView25.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip25.Show(Cursor.Position);
            }
        }
    }

    /// <summary>
    /// Uses ListView24 with ContextMenuStrip26, the same pair as OnOpeningTwentyFifthMenu.
    /// </summary>
    private void ShowTwentyFourthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView24.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip26.Show(Cursor.Position);
            }
        }
    }

    /// <summary>
    /// Uses ListView26 with ContextMenuStrip27, the same pair as OnOpeningTwentyFourthMenu.
    /// </summary>
    private void ShowTwentyFifthMenuOnRightClick(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        //Show the context menu strip if the mouse right button is clicked
        if (e.Button == MouseButtons.Right)
        {
            if (ListView26.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                ContextMenuStrip27.Show(Cursor.Position);
            }
        }
    }



    /// <summary>
    /// Runs each time a grid cell starts editing. Cells whose editor is not a ComboBox are left
    /// alone.
    /// </summary>
    private void ConfigureComboEditingControl(Object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
    {
        if (!(e.Control is ComboBox vActiveComboBox))
            return;
        
        // DropDown lets the user type free text in place of the grid's default list-only style.
        // That is why the typed text has to be checked when editing ends.
        vActiveComboBox.DropDownStyle = ComboBoxStyle.DropDown;

        // The grid reuses the same editing control across edits. Removing the handler before
        // adding it keeps exactly one subscription, instead of one more each time a cell is
        // edited.
        vActiveComboBox.Validating -= ValidateComboText;
        vActiveComboBox.Validating += ValidateComboText;
    }
    
    /// <summary>
    /// Runs when the editing control loses focus. Text that is not exactly one of the listed items
    /// is handed to CommitComboBoxEdit together with DataGridView02.
    /// </summary>
    private void ValidateComboText(Object sender, System.ComponentModel.CancelEventArgs e)
    {
        //Validate if the combobox control text is one of the available items (otherwise use the unique list item matching method)
        if (!(sender is DataGridViewComboBoxEditingControl vInEditDataGridViewComboBoxEditingControl)) return;

        // Contains compares using the items' own Equals. For string items the match is exact and
        // case-sensitive, so "left" does not match "Left".
        if (!vInEditDataGridViewComboBoxEditingControl.Items.Contains(vInEditDataGridViewComboBoxEditingControl.Text)) 
            ActionDescriptions.CommitComboBoxEdit(DataGridView02, vInEditDataGridViewComboBoxEditingControl);
    }

    /// <summary>
    /// Same setup as ConfigureComboEditingControl, but it wires ValidateSecondComboText, which
    /// checks against DataGridView01.
    /// </summary>
    private void ConfigureSecondComboEditingControl(Object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
    {
        if (!(e.Control is ComboBox vActiveComboBox))
            return;

        vActiveComboBox.DropDownStyle = ComboBoxStyle.DropDown;

        // The -= then += pair prevents the handler from stacking up when the editing control is
        // reused.
        vActiveComboBox.Validating -= ValidateSecondComboText;
        vActiveComboBox.Validating += ValidateSecondComboText;
    }

    /// <summary>
    /// Handles the second grid the same way, passing DataGridView01 when the typed text is not a
    /// listed item.
    /// </summary>
    private void ValidateSecondComboText(object sender, System.ComponentModel.CancelEventArgs e)
    {
        //Validate if the combobox control text is one of the available items (otherwise use the unique list item matching method)
        if (!(sender is DataGridViewComboBoxEditingControl vInEditDataGridViewComboBoxEditingControl)) return;

        // An exact match leaves the text as typed; any other text goes to CommitComboBoxEdit.
        if (!vInEditDataGridViewComboBoxEditingControl.Items.Contains(vInEditDataGridViewComboBoxEditingControl.Text)) 
            ActionDescriptions.CommitComboBoxEdit(DataGridView01, vInEditDataGridViewComboBoxEditingControl);
    }
}
