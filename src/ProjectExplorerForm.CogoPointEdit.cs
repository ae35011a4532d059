/*
 * Lets the user edit one property of a COGO point straight from the points list view. The handler
 * works out which column was clicked, maps that column to a point field and finds the point by the
 * number stored on the selected row. It then shows a prompt or choice dialog seeded with the
 * current value. The new value is written inside a document lock and a transaction. After a
 * confirmed edit, the row text is rebuilt from the database, stored in the row cache keyed by
 * point number, and the list is refilled.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Handles an edit request on the selected point row. Exactly one branch below runs, chosen by
    /// the clicked column's field, and only a branch that ends with OK leads to the refresh at the
    /// end.
    /// </summary>
    private void OnEditSelectedPoint(object c, EventArgs e) {
        ListView listView = lvCogoPoints;
        Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        CivilDocument activeCivilDocument = CivilApplication.ActiveDocument;
        // The azimuth display option is read as an angle format here and is used only by the two
        // rotation branches to convert between stored and displayed angles.
        AngleFormat angleFormat = (AngleFormat) displayOptions.AzimuthFormat;

        // A negative index means the click did not land on a column, so there is nothing to edit.
        int num = ListViewHelpers.GetHitSubItemIndex(listView);
        if (num < 0) {
            return;
        }
        // Each column's Tag holds its field as a boxed int. That value picks the branch, and the
        // column header text becomes the prompt label.
        PointEditField field = (PointEditField) (int) listView.Columns[num].Tag;
        string columnText = listView.Columns[num].Text;
        // Rows whose Tag is null carry no point number and cannot be edited.
        if (listView.SelectedItems[0].Tag == null) {
            return;
        }
        // The point number is the lookup key in the Civil point collection and also the key used
        // to replace this row in itemsById at the end.
        uint pointNumber = (uint) listView.SelectedItems[0].Tag;
        ObjectId pointId = ObjectId.Null;
        // The transaction is opened only for the lookup and is disposed without a commit, since
        // nothing is written here.
        using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
            pointId = activeCivilDocument.CogoPoints.GetPointByPointNumber(pointNumber);
        }
        // A null id means no point with this number was found, so the handler exits before any
        // dialog is shown.
        if (pointId.IsNull) {
            return;
        }

        // Starting at Ignore means that if no branch matches the field, the final refresh is
        // skipped.
        DialogResult result = DialogResult.Ignore;
        // Renaming starts from the text shown in the cell. Because name is passed by ref, a
        // rejected rename re-opens the prompt showing the text just tried. Cancel leaves at once
        // with no refresh.
        if (field == PointEditField.Name) {
            string name = listView.SelectedItems[0].SubItems[num].Text;
            bool renamed = false;
            do
            {
                result = PromptText("Edit Value", columnText, ref name, true);
                if (result != DialogResult.OK) {
                    return;
                }
                // While TryRenameEntity returns false, the loop prompts again; it only ends on
                // success or cancel.
                renamed = SurfaceDescriber.TryRenameEntity(pointId, name);
            }
            while (!renamed);
        }

        // The branches that follow all share one pattern: lock the document, open the point for
        // write, prompt with its current value, then assign and commit on OK. An early return
        // disposes the transaction uncommitted, so the point keeps its old value.
        if (field == PointEditField.DescriptionFormat) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    // GetObject on the id uses the transaction just started. A null result means
                    // the id does not refer to a CogoPoint.
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    string value = cogoPoint.DescriptionFormat;
                    result = PromptText("Edit Value", columnText, ref value, true);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.DescriptionFormat = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.RawDescription) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    string value = cogoPoint.RawDescription;
                    result = PromptText("Edit Value", columnText, ref value, true);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.RawDescription = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Easting) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    double value = cogoPoint.Easting;
                    // Easting and Northing are shown with the world decimal places setting. The
                    // point's IsMovable flag is passed as the prompt's last argument.
                    result = PromptDistance("Edit Value", displayOptions.WorldDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.Easting = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Northing) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    double value = cogoPoint.Northing;
                    // The same precision and flag are used as for Easting, so both plan
                    // coordinates are edited in the same way.
                    result = PromptDistance("Edit Value", displayOptions.WorldDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.Northing = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Elevation) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    double value = cogoPoint.Elevation;
                    // Elevation, both scale factors and both rotations use the elevation decimal
                    // places setting for the prompt.
                    result = PromptDistance("Edit Value", displayOptions.ElevationDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.Elevation = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.ScaleXY) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    double value = cogoPoint.ScaleXY;
                    result = PromptDistance("Edit Value", displayOptions.ElevationDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.ScaleXY = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.ScaleZ) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    double value = cogoPoint.ScaleZ;
                    result = PromptDistance("Edit Value", displayOptions.ElevationDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.ScaleZ = value;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Rotation) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    // The stored marker rotation is converted into the display angle format before
                    // prompting. FromDisplayAngle turns the edited value back before it is stored,
                    // so the user always works in display units.
                    double value = UnitConverter.ConvertAngle(cogoPoint.MarkerRotation, angleFormat);
                    result = PromptDistance("Edit Value", displayOptions.ElevationDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.MarkerRotation = UnitConverter.FromDisplayAngle(value, angleFormat);
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.LabelRotation) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    // Label rotation follows the same convert, prompt and convert-back sequence as
                    // the marker rotation.
                    double value = UnitConverter.ConvertAngle(cogoPoint.LabelRotation, angleFormat);
                    result = PromptDistance("Edit Value", displayOptions.ElevationDecimalPlaces, ref value, cogoPoint.IsMovable);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.LabelRotation = UnitConverter.FromDisplayAngle(value, angleFormat);
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Style) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    // Styles are listed in order, and each list position becomes the dialog key.
                    // For example, with three styles and the point using the third, selectedIndex
                    // becomes 2; choosing key 0 then assigns the first style's id through
                    // source[0].
                    List<KeyValuePair<ObjectId, string>> source = SurfaceDescriber.ListPointStyles(transaction, true);
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    // If the point's current style is not in the list, the dialog opens on the
                    // first entry.
                    int selectedIndex = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> keyValuePair in source) {
                        index++;
                        dictionary.Add(index, keyValuePair.Value);
                        if (keyValuePair.Key == cogoPoint.StyleId) {
                            selectedIndex = index;
                        }
                    }
                    result = ShowChoiceDialog("Change Style", columnText, ref selectedIndex, dictionary);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.StyleId = source[selectedIndex].Key;
                    transaction.Commit();
                }
            }
        }
        if (field == PointEditField.Locked) {
            using (DocumentLock documentLock = document.LockDocument()) {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction()) {
                    CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForWrite) as CogoPoint;
                    if (cogoPoint == null) {
                        return;
                    }
                    // The lock flag maps to a dialog key: false becomes 0 ("No") and true becomes
                    // 1 ("Yes"). Only key 1 stores true when the value is written back.
                    int selectedIndex = Convert.ToInt32(cogoPoint.IsLocked);
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    dictionary.Add(0, "No");
                    dictionary.Add(1, "Yes");
                    result = ShowChoiceDialog("Edit Value", columnText, ref selectedIndex, dictionary);
                    if (result != DialogResult.OK) {
                        return;
                    }
                    cogoPoint.IsLocked = (selectedIndex == 1);
                    transaction.Commit();
                }
            }
        }

        // Only a confirmed edit reaches this point, because every cancel path returns early.
        if (result == DialogResult.OK) {
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                // The point is re-read so the row shows the values as they are now stored,
                // including any change made by the write. This transaction only reads and is not
                // committed.
                CogoPoint cogoPoint = pointId.GetObject(OpenMode.ForRead) as CogoPoint;
                // The row is formatted with the same number format, unit suffix, angle format and
                // bearing mode used for the rest of the list.
                string[] row = SurfaceDescriber.FormatPointFields(transaction, cogoPoint, numberFormat, ContextName, unitSuffix, displayOptions.UseDwgAmbientDisplayUnits, (AngleFormat) displayOptions.AzimuthFormat, LabelStyleName, (AngleDisplayMode) displayOptions.BearingDisplayType);
                // Replacing the cached row under the point number keeps the cache in step with the
                // database before the list is refilled.
                itemsById[pointNumber] = row;
            }
            // The list is refilled on the current page of the page selector with the configured
            // page size, and the selected point's name is passed along with the cache and column
            // widths.
            FillSubEntries(false, preferenceOptions.PointGroupPointsPerPage, cbPointsPageList.SelectedIndex, lvPointGroups, lvCogoPoints, GetSingleSelectedName(lvCogoPoints), itemsById, labelKeys, displayOptions.Widths9);
        }
    }
}
