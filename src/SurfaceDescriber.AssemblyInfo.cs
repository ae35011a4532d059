using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Names every profile on the alignment except the excluded one. Null entries and non-profile
    /// objects are skipped. A missing alignment gives an empty array.
    /// </summary>
    private static string[] GetOtherProfileNames(Transaction transaction, ObjectId alignmentId, ObjectId excludedProfileId)
    {
        List<string> names = new List<string>();
        Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
        if (alignment == null)
        {
            return names.ToArray();
        }
        ObjectIdCollection profileIds = alignment.GetProfileIds();
        foreach (ObjectId profileId in profileIds)
        {
            if (profileId == ObjectId.Null)
            {
                continue;
            }
            if (excludedProfileId == profileId)
            {
                continue;
            }
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            if (profile != null)
            {
                names.Add(profile.Name);
            }
        }
        return names.ToArray();
    }

    internal static ObjectIdCollection GetProfileIdsWithExtents(Transaction transaction, Alignment alignment, out double minElevation, out double maxElevation, out double startStation, out double endStation, out double length)
    {
        ObjectIdCollection result = new ObjectIdCollection();
        // These defaults stay only when no profile with entities is found, so callers get a range
        // of -1 to 1 rather than 0 to 0.
        minElevation = -1d;
        maxElevation = 1d;
        startStation = 0d;
        endStation = 0d;
        length = 0d;
        if (alignment == null)
        {
            return result;
        }
        // Station and length values are filled even when the alignment has no usable profiles.
        startStation = alignment.StartingStation;
        endStation = alignment.EndingStation;
        length = alignment.Length;
        int count = 0;
        ObjectIdCollection profileIds = alignment.GetProfileIds();
        foreach (ObjectId profileId in profileIds)
        {
            if (profileId == ObjectId.Null)
            {
                continue;
            }
            Profile profile = transaction.GetObject(profileId, OpenMode.ForRead) as Profile;
            if (profile == null)
            {
                continue;
            }
            // Profiles with no entities are left out of the result and do not affect the elevation
            // range.
            if (profile.Entities.Count == 0)
            {
                continue;
            }
            // The first profile that counts sets the range; later ones can only widen it. For
            // example, profiles spanning 100–120 and 95–110 give min 95 and max 120.
            if (count == 0)
            {
                minElevation = profile.ElevationMin;
                maxElevation = profile.ElevationMax;
            }
            else
            {
                if (profile.ElevationMin < minElevation)
                {
                    minElevation = profile.ElevationMin;
                }
                if (profile.ElevationMax > maxElevation)
                {
                    maxElevation = profile.ElevationMax;
                }
            }
            result.Add(profileId);
            count++;
        }
        return result;
    }

    /// <summary>
    /// Pairs each assembly id in the active document with its name. Null ids and objects that are
    /// not assemblies are left out.
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> GetAssemblyEntries(Transaction transaction)
    {
        List<KeyValuePair<ObjectId, string>> entries = new List<KeyValuePair<ObjectId, string>>();
        AssemblyCollection assemblies = CivilApplication.ActiveDocument.AssemblyCollection;
        foreach (ObjectId assemblyId in assemblies)
        {
            if (assemblyId.IsNull)
            {
                continue;
            }
            Assembly assembly = transaction.GetObject(assemblyId, OpenMode.ForRead) as Assembly;
            if (assembly != null)
            {
                entries.Add(new KeyValuePair<ObjectId, string>(assemblyId, assembly.Name));
            }
        }
        return entries;
    }

    /// <summary>
    /// Returns ObjectId.Null for a null or erased id, or for an id that is not a subassembly.
    /// Otherwise it returns the owning assembly id.
    /// </summary>
    internal static ObjectId GetSubassemblyAssemblyId(Transaction transaction, ObjectId subassemblyId)
    {
        if (subassemblyId.IsNull || subassemblyId.IsErased)
        {
            return ObjectId.Null;
        }
        Subassembly subassembly = transaction.GetObject(subassemblyId, OpenMode.ForRead) as Subassembly;
        if (subassembly == null)
        {
            return ObjectId.Null;
        }
        return subassembly.AssemblyId;
    }

    internal static ObjectIdCollection GetCorridorsUsingAssembly(Transaction transaction, ObjectId assemblyId, bool onlyAutomaticRebuild)
    {
        ObjectIdCollection result = new ObjectIdCollection();
        CorridorCollection corridors = CivilApplication.ActiveDocument.CorridorCollection;
        foreach (ObjectId corridorId in corridors)
        {
            // Erased ids are skipped before opening, so GetObject is never asked for an erased
            // corridor.
            if (corridorId.IsErased)
            {
                continue;
            }
            if (corridorId.IsNull)
            {
                continue;
            }
            Corridor corridor = transaction.GetObject(corridorId, OpenMode.ForRead) as Corridor;
            if (corridor == null)
            {
                continue;
            }
            // When the filter is on, corridors that do not rebuild automatically are skipped even
            // if they use the assembly.
            if (onlyAutomaticRebuild && !corridor.RebuildAutomatic)
            {
                continue;
            }
            // The flag only records a match, so a corridor is added once even when several regions
            // use the assembly.
            bool usesAssembly = false;
            foreach (Baseline baseline in corridor.Baselines)
            {
                foreach (BaselineRegion region in baseline.BaselineRegions)
                {
                    if (region.AssemblyId == assemblyId)
                    {
                        usesAssembly = true;
                    }
                }
            }
            if (usesAssembly)
            {
                result.Add(corridorId);
            }
        }
        return result;
    }

    /// <summary>
    /// The key is the assembly handle as text. When the id is not an assembly, the key is empty,
    /// the details are empty, and subassemblyCount is left as the caller passed it.
    /// </summary>
    internal static KeyValuePair<string, string[]> GetAssemblyInfo(Transaction transaction, ObjectId assemblyId, ref int subassemblyCount)
    {
        Assembly assembly = transaction.GetObject(assemblyId, OpenMode.ForRead) as Assembly;
        if (assembly == null)
        {
            return new KeyValuePair<string, string[]>("", new string[0]);
        }
        string[] details = GetAssemblyDetails(transaction, assembly, ref subassemblyCount);
        Handle handle = assembly.Handle;
        return new KeyValuePair<string, string[]>(handle.ToString(), details);
    }

    internal static string[] GetAssemblyDetails(Transaction transaction, Assembly assembly, ref int subassemblyCount)
    {
        string codeSetStyleName = "";
        ObjectId codeSetStyleId = assembly.CodeSetStyleId;
        if (!codeSetStyleId.IsNull)
        {
            CodeSetStyle codeSetStyle = codeSetStyleId.GetObject(OpenMode.ForRead) as CodeSetStyle;
            codeSetStyleName = codeSetStyle.Name;
        }
        string typeName = GetAssemblyTypeName(assembly.Type);
        // The caller's ref value is overwritten here with the total, which includes subassemblies
        // in offset assemblies.
        subassemblyCount = CountSubassemblies(assembly);
        string styleName = "";
        ObjectId styleId = assembly.StyleId;
        if (!styleId.IsNull)
        {
            AssemblyStyle style = styleId.GetObject(OpenMode.ForRead) as AssemblyStyle;
            styleName = style.Name;
        }
        // Passing false counts every corridor using the assembly, whatever its rebuild setting.
        int corridorCount = GetCorridorsUsingAssembly(transaction, assembly.ObjectId, false).Count;
        // Index layout: 0 name, 1 corridor count, 2 code set style, 3 style, 4 type, 5 subassembly
        // count, 6 offset assembly count, 7 handle.
        string[] details = new string[8];
        details[0] = assembly.Name;
        details[1] = corridorCount.ToString();
        details[2] = codeSetStyleName;
        details[3] = styleName;
        details[4] = typeName;
        details[5] = subassemblyCount.ToString();
        details[6] = assembly.OffsetAssemblies.Count.ToString();
        details[7] = assembly.Handle.ToString();
        return details;
    }

    /// <summary>
    /// Lock types not listed here map to an empty string.
    /// </summary>
    internal static string GetRegionLockTypeName(CorridorRegionLockType lockType)
    {
        string name = "";
        switch (lockType)
        {
            case CorridorRegionLockType.GeometryLocking:
                name = "Geometry Locking";
                break;
            case CorridorRegionLockType.StationLocking:
                name = "Station Locking";
                break;
        }
        return name;
    }

    /// <summary>
    /// Sump types not listed here map to an empty string.
    /// </summary>
    internal static string GetSumpTypeName(StructureControlSumpType sumpType)
    {
        string name = "";
        switch (sumpType)
        {
            case StructureControlSumpType.ByElevation:
                name = "Elevation";
                break;
            case StructureControlSumpType.ByDepth:
                name = "Depth";
                break;
        }
        return name;
    }

    /// <summary>
    /// Unlike the lock and sump names, unlisted values give "Unknown" rather than an empty string.
    /// </summary>
    internal static string GetAssemblyTypeName(AssemblyType assemblyType)
    {
        string name;
        switch (assemblyType)
        {
            case AssemblyType.DividedCrownedRoad:
                name = "Divided Crowned Road";
                break;
            case AssemblyType.DividedPlanarRoad:
                name = "Divided Planar Road";
                break;
            case AssemblyType.Railway:
                name = "Railway";
                break;
            case AssemblyType.UndividedCrownedRoad:
                name = "Undivided Crowned Road";
                break;
            case AssemblyType.UndividedPlanarRoad:
                name = "Undivided Planar Road";
                break;
            case AssemblyType.Other:
                name = "Other";
                break;
            default:
                name = "Unknown";
                break;
        }
        return name;
    }

    /// <summary>
    /// Counts subassemblies in the main groups and in the groups of every offset assembly. For
    /// example, 2 groups with 3 each plus one offset group with 2 gives 8.
    /// </summary>
    internal static int CountSubassemblies(Assembly assembly)
    {
        int count = 0;
        foreach (AssemblyGroup group in assembly.Groups)
        {
            ObjectIdCollection subassemblyIds = group.GetSubassemblyIds();
            count += subassemblyIds.Count;
        }
        foreach (OffsetAssembly offsetAssembly in assembly.OffsetAssemblies)
        {
            foreach (AssemblyGroup group in offsetAssembly.Groups)
            {
                ObjectIdCollection subassemblyIds = group.GetSubassemblyIds();
                count += subassemblyIds.Count;
            }
        }
        return count;
    }

    /// <summary>
    /// The key is the handle text, the same value as details[8]. A null id or a non-subassembly
    /// gives an empty key and no details.
    /// </summary>
    internal static KeyValuePair<string, string[]> GetSubassemblyInfo(Transaction transaction, ObjectId subassemblyId, string assemblyName, string unused1, string unused2, string unused3)
    {
        if (subassemblyId == ObjectId.Null)
        {
            return new KeyValuePair<string, string[]>("", new string[0]);
        }
        Subassembly subassembly = transaction.GetObject(subassemblyId, OpenMode.ForRead) as Subassembly;
        if (subassembly == null)
        {
            return new KeyValuePair<string, string[]>("", new string[0]);
        }
        string generatorType;
        switch (subassembly.GeometryGenerator.GeometryGenerateMode)
        {
            case SubassemblyGeometryGenerateMode.UseDotNet:
                generatorType = ".NET";
                break;
            case SubassemblyGeometryGenerateMode.UseCOM:
                generatorType = "COM";
                break;
            case SubassemblyGeometryGenerateMode.UseVBA:
                generatorType = "VBA";
                break;
            case SubassemblyGeometryGenerateMode.UseHardcode:
                generatorType = "Hard coded";
                break;
            default:
                generatorType = "Unknown";
                break;
        }
        // Index layout: 0 name, 1 macro or class, 2 links, 3 points, 4 shapes, 5 generator type, 6
        // project or assembly, 7 assembly name, 8 handle.
        string[] details = new string[9];
        details[0] = subassembly.Name;
        details[1] = subassembly.GeometryGenerator.MacroOrClassName;
        details[2] = subassembly.Links.Count.ToString();
        details[3] = subassembly.Points.Count.ToString();
        details[4] = subassembly.Shapes.Count.ToString();
        details[5] = generatorType;
        details[6] = subassembly.GeometryGenerator.ProjectOrAssemblyName;
        details[7] = assemblyName;
        details[8] = subassembly.Handle.ToString();
        Handle handle = subassembly.Handle;
        return new KeyValuePair<string, string[]>(handle.ToString(), details);
    }
}
