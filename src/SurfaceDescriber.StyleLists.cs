using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;


/// <summary>
/// Series of routines to return various useful collections of Civil3D data
/// </summary>
internal sealed partial class SurfaceDescriber
{
    #region Code Set Styles

    /// <summary>
    /// Get a list of Code Set Styles (ids/names)
    /// </summary>
    /// <returns>A list of KeyValue pairs (id/name) </returns>
    internal static List<KeyValuePair<ObjectId, string>> ListCodeSetStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        // Always reads the active Civil document, so the transaction passed in has to belong to
        // that same drawing's database.
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Disposing the collection wrapper at the end of the block leaves the style objects
        // themselves open in the caller's transaction.
        using (CodeSetStyleCollection clstyles = cd.Styles.CodeSetStyles)
        {
            foreach (ObjectId id in clstyles)
            {
                // Null ids are skipped because GetObject cannot open them.
                if (id.IsNull)
                    continue;
                // Opened for read only; the transaction owns the object, so it is not disposed
                // here.
                CodeSetStyle s = tr.GetObject(id, OpenMode.ForRead) as CodeSetStyle;

                // Anything that is not a code set style is skipped rather than reported.
                if (s == null)
                    continue;
                // The id is kept alongside the name so a caller can reopen the chosen style; names
                // may repeat, ids do not.
                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        // An empty drawing gives an empty list; sorting an empty or one-item list is harmless.
        return namesIds;
    }

    /// <summary>
    /// Get a list of Codes associated with a code set style
    /// </summary>
    internal static List<string> GetCodeSetItemCodes(Transaction tr, ObjectId id, bool alpha_sort)
    {
        // Callers always get a list, never null, even when nothing is found.
        var names = new List<string>();
        // A null or erased id yields an empty list rather than an exception from GetObject.
        if (id.IsNull || id.IsErased)
            return names;

        // The cast yields null when the id refers to something other than a code set style, and
        // that case also returns an empty list.
        CodeSetStyle style = tr.GetObject(id, OpenMode.ForRead) as CodeSetStyle;
        if (style == null)
            return names;

        // The code set is enumerated as link entries; any other subentity type set here changes
        // which codes are returned.
        style.SubentityStyleType = SubassemblySubentityStyleType.LinkType;
        // Reading the items must follow setting the subentity type, since the enumeration reflects
        // the type set last.
        foreach (CodeSetStyleItem item in style)
        {
            names.Add(item.Code);
        }
        // Plain ordinal-culture string sort of the codes; duplicate codes are kept, so the list
        // may hold the same code twice.
        if (alpha_sort)
            names.Sort();

        return names;
    }

    #endregion

    #region Alignment Styles

    /// <summary>
    /// Get a list of Alignment styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListAlignmentStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Same pattern as the code set list: skip null ids and wrong types, collect id and name,
        // then optionally sort by name.
        using (AlignmentStyleCollection sylcoll = cd.Styles.AlignmentStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                AlignmentStyle s = tr.GetObject(id, OpenMode.ForRead) as AlignmentStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    /// <summary>
    /// Get a list of Profile Styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListProfileStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for profile styles.
        using (ProfileStyleCollection sylcoll = cd.Styles.ProfileStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                ProfileStyle s = tr.GetObject(id, OpenMode.ForRead) as ProfileStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    /// <summary>
    /// Get a list of Sample line styles (ids/names)
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListSampleLineStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for sample line styles.
        using (SampleLineStyleCollection sylcoll = cd.Styles.SampleLineStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                SampleLineStyle s = tr.GetObject(id, OpenMode.ForRead) as SampleLineStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }


    #endregion

    #region Part Styles

    /// <summary>
    /// Get a list of Structure styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListStructureStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for structure styles.
        using (StructureStyleCollection sylcoll = cd.Styles.StructureStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                StructureStyle s = tr.GetObject(id, OpenMode.ForRead) as StructureStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    /// <summary>
    /// Get a list of Pipe styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListPipeStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for pipe styles.
        using (PipeStyleCollection sylcoll = cd.Styles.PipeStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                PipeStyle s = tr.GetObject(id, OpenMode.ForRead) as PipeStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    /// <summary>
    /// Get a list of Pipe Rule Set styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListPipeRuleSetStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for pipe rule set styles.
        using (PipeRuleSetStyleCollection sylcoll = cd.Styles.PipeRuleSetStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                PipeRuleSetStyle s = tr.GetObject(id, OpenMode.ForRead) as PipeRuleSetStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    /// <summary>
    /// Get a list of Structure Rule Set styles
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListStructureRuleSetStyles(Transaction tr, bool alpha_sort)
    {
        // Start with an empty KeyValuePairs list
        var namesIds = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument cd = CivilApplication.ActiveDocument;
        // Follows the alignment style pattern for structure rule set styles.
        using (StructureRuleSetStyleCollection sylcoll = cd.Styles.StructureRuleSetStyles)
        {
            foreach (ObjectId id in sylcoll)
            {
                if (id.IsNull)
                    continue;
                StructureRuleSetStyle s = tr.GetObject(id, OpenMode.ForRead) as StructureRuleSetStyle;

                if (s == null)
                    continue;

                namesIds.Add(new KeyValuePair<ObjectId, string>(id, s.Name));
            }

            // Sort it alphabetically if that's what is wanted
            if (alpha_sort)
                namesIds.Sort(CompareByName);
        }

        return namesIds;
    }

    #endregion

}
