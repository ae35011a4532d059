/*
 * Reads block data from the active AutoCAD drawing's database and turns it into string rows. Block
 * definitions are filtered by layout, anonymous and reference-count flags and then summarized. A
 * definition's references can be listed, or described with formatted position, scale, rotation and
 * units, and a reference's attributes can be described. The collectors return dictionaries keyed
 * by ObjectId, whose values pair a handle string with a string array of columns. The block table
 * and reference-row walks use the caller's open transaction, while GetBlockReferenceIds and
 * CollectAttributeReports start and dispose their own on the active document.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;

internal sealed partial class SurfaceDescriber
{
    private static string invalidNamePattern;
    private static string CachedSubtitle;
    private static string CachedPrefix;
    private static string CachedSuffix;
    private static string CachedSeparator;
    private static string CachedFormat;

    #region Dictionaries
    /// <summary>
    /// Walks every record of the active document's block table inside the caller's transaction. It
    /// keeps those that pass the filters and maps each kept record's ObjectId to the row built by
    /// BuildBlockRecordRow. Layout records and anonymous records are dropped unless their flags are
    /// true. A record with zero references is dropped unless includeUnreferenced is true. The block
    /// table comes from the active document, not from the transaction, so the transaction must
    /// belong to that document.
    /// </summary>
    internal static Dictionary<ObjectId, KeyValuePair<string, string[]>> CollectBlockReports(Transaction transaction, bool directOnly, bool forceValidity, bool includeLayouts, bool includeUnreferenced, bool includeAnonymous)
    {
        Dictionary<ObjectId, KeyValuePair<string, string[]>> _Dictionary = new Dictionary<ObjectId, KeyValuePair<string, string[]>>();
        BlockTable blockTable = (transaction.GetObject(Application.DocumentManager.MdiActiveDocument.Database.BlockTableId, OpenMode.ForRead) as BlockTable);
        if (blockTable == null)
            return _Dictionary;
        foreach (ObjectId _ObjectId in blockTable)
        {
            if (_ObjectId == ObjectId.Null)
                continue;
            BlockTableRecord blockTableRecord = (transaction.GetObject(_ObjectId, OpenMode.ForRead) as BlockTableRecord);
            if (blockTableRecord == null)
                continue;
            if (includeLayouts == false && blockTableRecord.IsLayout == true)
                continue;
            if (includeAnonymous == false && blockTableRecord.IsAnonymous == true)
                continue;
            // directOnly and forceValidity are passed on to BuildBlockRecordRow as well, so the
            // row's reference count uses the same settings as this filter.
            ObjectIdCollection _ObjectIdCollection = blockTableRecord.GetBlockReferenceIds(directOnly, forceValidity);
            if (includeUnreferenced == false && _ObjectIdCollection.Count == 0)
                continue;
            var keyValuePair = BuildBlockRecordRow(transaction, blockTableRecord, directOnly, forceValidity);
            _Dictionary.Add(_ObjectId, keyValuePair);
        }
        return _Dictionary;
    }

    /// <summary>
    /// Builds an eight-column row: name, reference count, four Yes/No flags (dynamic, explodable,
    /// preview icon, attribute definitions), comments and handle. The returned key is the handle as
    /// a string, which also fills the last column. For example, a record with three references gets
    /// "3" in the second column. The transaction parameter is not read.
    /// </summary>
    internal static KeyValuePair<string, string[]> BuildBlockRecordRow(Transaction transaction, BlockTableRecord record, bool directOnly, bool forceValidity)
    {
        string[] strArrays = null;
        Handle id;
        // References are queried again here rather than taken from the caller, so the count
        // reflects the flags passed to this method.
        ObjectIdCollection blockReferenceIds = record.GetBlockReferenceIds(directOnly, forceValidity);
        string[] row = new string[8];
        row[0] = record.Name;
        row[1] = blockReferenceIds.Count.ToString();
        row[2] = (record.IsDynamicBlock == true) ? "Yes" : "No";
        row[3] = (record.Explodable == true) ? "Yes" : "No";
        row[4] = (record.HasPreviewIcon == true) ? "Yes" : "No";
        row[5] = (record.HasAttributeDefinitions == true) ? "Yes" : "No";
        row[6] = record.Comments;
        row[7] = record.Handle.ToString();
        strArrays = row;
        id = record.Handle;
        return new KeyValuePair<string, string[]>(id.ToString(), strArrays);
    }
    #endregion
    #region Lists
    /// <summary>
    /// Applies the same traversal and the same filter checks as CollectBlockReports, in the same
    /// order. It returns only the ids that pass and builds no rows.
    /// </summary>
    internal static List<ObjectId> GetBlockRecordIds(Transaction transaction, bool directOnly, bool forceValidity, bool includeLayouts, bool includeUnreferenced, bool includeAnonymous)
    {
        List<ObjectId> _List = new List<ObjectId>();
        BlockTable blockTable = transaction.GetObject(Application.DocumentManager.MdiActiveDocument.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
        if (blockTable == null)
            return _List;
        foreach (ObjectId _ObjectId in blockTable)
        {
            if (_ObjectId == ObjectId.Null)
                continue;
            BlockTableRecord blockTableRecord = transaction.GetObject(_ObjectId, OpenMode.ForRead) as BlockTableRecord;
            if (blockTableRecord == null)
                continue;
            if (includeLayouts == false && blockTableRecord.IsLayout == true)
                continue;
            if (includeAnonymous == false && blockTableRecord.IsAnonymous == true)
                continue;
            ObjectIdCollection _ObjectIdCollection = blockTableRecord.GetBlockReferenceIds(directOnly, forceValidity);
            if (includeUnreferenced == false && _ObjectIdCollection.Count == 0)
                continue;
            _List.Add(_ObjectId);
        }
        return _List;
    }
    #endregion
    #region Dictionaries
    /// <summary>
    /// For one block definition, builds an eleven-column row per reference: name, X, Y, Z, three
    /// scale factors, rotation, unit factor, units label and handle. Each row is keyed by the
    /// reference's ObjectId, with its handle string as the pair's key. The method runs inside the
    /// caller's transaction. If an id does not open as a BlockReference, the loop stops and the
    /// rows gathered so far are returned.
    /// </summary>
    internal static Dictionary<ObjectId, KeyValuePair<string, string[]>> CollectBlockReferenceRows(Transaction transaction, ObjectId blockId, bool directOnly, bool forceValidity, string coordinateFormat, string elevationFormat, string unitSuffix, AngleFormat angleFormat, string angleFormatString, AngleDisplayMode angleMode)
    {
        Dictionary<ObjectId, KeyValuePair<string, string[]>> _Dictionary = new Dictionary<ObjectId, KeyValuePair<string, string[]>>();
        var blockTableRecord = transaction.GetObject(blockId, OpenMode.ForRead) as BlockTableRecord;
        var idCollection = blockTableRecord.GetBlockReferenceIds(directOnly, forceValidity);
        foreach (ObjectId i in idCollection)
        {
            var blockReference = transaction.GetObject(i, OpenMode.ForRead) as BlockReference;
            if (blockReference == null)
                return _Dictionary;
            // BlockUnit values not listed in the switch leave the units label as an empty string.
            string units = "";
            switch (blockReference.BlockUnit)
            {
                case UnitsValue.Undefined:
                    units = "Unitless";
                    break;
                case UnitsValue.Feet:
                    units = "Feet";
                    break;
                case UnitsValue.Inches:
                    units = "Inches";
                    break;
                case UnitsValue.Centimeters:
                    units = "cm";
                    break;
                case UnitsValue.Meters:
                    units = "m";
                    break;
                case UnitsValue.Millimeters:
                    units = "mm";
                    break;
                case UnitsValue.Miles:
                    units = "Miles";
                    break;
                case UnitsValue.Kilometers:
                    units = "km";
                    break;
            }
            string rotation = "";
            // Which rotation path runs depends on angleMode. A zero value sends the converted
            // angle through FormatAngle as degrees, minutes and seconds. Any other value formats the converted
            // number directly with angleFormatString in the invariant culture.
            if (angleMode == 0)
                rotation = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(blockReference.Rotation, angleFormat), angleFormatString);
            else
                rotation = UnitConverter.ConvertAngle(blockReference.Rotation, angleFormat).ToString(angleFormatString, System.Globalization.CultureInfo.InvariantCulture);
            string[] strArray = new string[11];
            strArray[0] = blockReference.Name;
            // Positions use the invariant culture, so the decimal separator is always a period. X
            // and Y use coordinateFormat, Z uses elevationFormat, and unitSuffix is appended to
            // each. For example, X = 1500.5 with "0.00" and " m" gives "1500.50 m".
            strArray[1] = blockReference.Position.X.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            strArray[2] = blockReference.Position.Y.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            strArray[3] = blockReference.Position.Z.ToString(elevationFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            // The scale factors and the unit factor use coordinateFormat but get no unit suffix.
            strArray[4] = blockReference.ScaleFactors.X.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture);
            strArray[5] = blockReference.ScaleFactors.Y.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture);
            strArray[6] = blockReference.ScaleFactors.Z.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture);
            strArray[7] = rotation;
            strArray[8] = blockReference.UnitFactor.ToString(coordinateFormat, System.Globalization.CultureInfo.InvariantCulture);
            strArray[9] = units;
            strArray[10] = blockReference.Handle.ToString();
            string[] strArrays = strArray;
            _Dictionary.Add(i, new KeyValuePair<string, string[]>(blockReference.Handle.ToString(), strArrays));
        }
        return _Dictionary;
    }

    /// <summary>
    /// Opens its own transaction on the active document's database and returns only ObjectIds,
    /// which the caller can still use after that transaction is disposed. Nothing is modified, and
    /// the transaction is disposed without a commit. As in CollectBlockReferenceRows, an id that
    /// does not open as a BlockReference ends the walk, and the ids gathered so far are returned.
    /// </summary>
    internal static List<ObjectId> GetBlockReferenceIds(ObjectId blockId, bool directOnly, bool forceValidity)
    {
        List<ObjectId> _List = new List<global::Autodesk.AutoCAD.DatabaseServices.ObjectId>();
        using (var transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            var blockTableRecord = transaction.GetObject(blockId, OpenMode.ForRead) as BlockTableRecord;
            if (blockTableRecord == null)
                return _List;
            ObjectIdCollection _ObjectIdCollection = blockTableRecord.GetBlockReferenceIds(directOnly, forceValidity);
            foreach (ObjectId i in _ObjectIdCollection)
            {
                var blockReference = transaction.GetObject(i, OpenMode.ForRead) as BlockReference;
                if (blockReference == null)
                    return _List;
                _List.Add(i);
            }
        }
        return _List;
    }

    /// <summary>
    /// Reads the attribute references of one block reference in its own transaction and builds nine
    /// columns. They are tag, text string, MText contents, then Yes/No for multiline, invisible,
    /// constant, verifiable and preset, then handle. Entries that do not open as AttributeReference
    /// are skipped, and the loop continues. If the id is not a BlockReference, an empty dictionary
    /// is returned.
    /// </summary>
    internal static Dictionary<ObjectId, KeyValuePair<string, string[]>> CollectAttributeReports(ObjectId blockReferenceId)
    {
        string[] strArrays = null;
        Dictionary<ObjectId, KeyValuePair<string, string[]>> _Dictionary = new Dictionary<ObjectId, KeyValuePair<string, string[]>>();
        using (var transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            var blockReference = transaction.GetObject(blockReferenceId, OpenMode.ForRead) as BlockReference;
            if (blockReference == null)
                return _Dictionary;
            AttributeCollection attributeCollection = blockReference.AttributeCollection;
            foreach (ObjectId i in attributeCollection)
            {
                var attributeReference = transaction.GetObject(i, OpenMode.ForRead) as AttributeReference;
                if (attributeReference != null)
                {
                    string mtextContents = "";
                    // MText contents are read only for multiline attributes. Single-line
                    // attributes leave the third column empty.
                    if (attributeReference.IsMTextAttribute != false)
                        mtextContents = (attributeReference.MTextAttribute).Contents;
                    string[] strArray = new string[] { attributeReference.Tag, attributeReference.TextString, mtextContents, (attributeReference.IsMTextAttribute == true) ? "Yes" : "No", (attributeReference.Invisible == true) ? "Yes" : "No", (attributeReference.IsConstant == true) ? "Yes" : "No", (attributeReference.IsVerifiable == true) ? "Yes" : "No", (attributeReference.IsPreset == true) ? "Yes" : "No", attributeReference.Handle.ToString() };
                    strArrays = strArray;
                    _Dictionary.Add(attributeReference.ObjectId, new KeyValuePair<string, string[]>(attributeReference.Handle.ToString(), strArrays));
                }
            }
        }
        return _Dictionary;
    }
    #endregion
}
