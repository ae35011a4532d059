using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{
	//Lists the names of all structures in a network, keyed by their object ids
	internal static Dictionary<ObjectId, string> GetStructureNames (Transaction trans, ObjectId NetID)
	{
		Dictionary<ObjectId, string> output = new Dictionary<ObjectId, string>();

		Network net = trans.GetObject(NetID, OpenMode.ForRead) as Network;
		// An id that is not a Network yields an empty dictionary rather than an exception.
		if (net == null) return output;

		ObjectIdCollection structIDs = net.GetStructureIds();

		foreach (ObjectId id in structIDs)
		{
			if (id == ObjectId.Null) continue;

			Structure st = trans.GetObject(id, OpenMode.ForRead) as Structure;
			if (st == null) continue;

			// Add throws if the network lists the same id twice.
			output.Add(id, st.Name);
		}
		return output;
	}

	//Lists the names of all pipes in a network, keyed by their object ids
	internal static Dictionary<ObjectId, string> GetPipeNames (Transaction trans, ObjectId NetID)
	{
		Dictionary<ObjectId, string> output = new Dictionary<ObjectId, string>();

		Network net = trans.GetObject(NetID, OpenMode.ForRead) as Network;
		if (net == null) return output;

		ObjectIdCollection pipeIDs = net.GetPipeIds();

		foreach (ObjectId id in pipeIDs)
		{
			if (id == ObjectId.Null) continue;

			Pipe pp = trans.GetObject(id, OpenMode.ForRead) as Pipe;
			if (pp == null) continue;

			output.Add(id, pp.Name);
		}
		return output;
	}

	//Collects the records of the network's structures, limited to those connected to the given pipe when one is given
	internal static Dictionary<Structure, KeyValuePair<string[], string[]>> TraverseStructures (Transaction trans, ObjectId NetID, ObjectId SourceID, string filterName, string filterType, string filterMaterial, string filterColor, int depthMin, int depthMax, AngleFormat angleFormat, string structType, AngleDisplayMode angleDisplayMode, int driverMinValue)
	{
		Dictionary<Structure, KeyValuePair<string[], string[]>> structures = new Dictionary<Structure, KeyValuePair<string[], string[]>>();

		Network net = trans.GetObject(NetID, OpenMode.ForRead) as Network;
		if (net == null) return structures;

		ObjectIdCollection structIDs = net.GetStructureIds();
		// A null SourceID keeps every structure, so the whole network is traversed.
		structIDs = FilterStructuresByConnectedPipe(trans, structIDs, SourceID);

		// Built once per network and shared by every record instead of reading the parts list per
		// structure.
		Dictionary<string, string> partLookup = MapPartSizesToFamilies(trans, net);

		foreach (ObjectId structureID in structIDs)
		{
			if (structureID == ObjectId.Null) continue;

			KeyValuePair<Structure, KeyValuePair<string[], string[]>> record = BuildStructureRecord(trans, structureID, filterName, filterType, filterMaterial, filterColor, depthMin, depthMax, angleFormat, structType, angleDisplayMode, partLookup, driverMinValue);
			// Add throws if two records come back with the same Structure key.
			structures.Add(record.Key, record.Value);
		}

		return structures;
	}

	//Ties the part size names of the network's parts list to the names of their part families
	private static Dictionary<string, string> MapPartSizesToFamilies (Transaction trans, Network net)
	{
		Dictionary<string, string> output = new Dictionary<string, string>();

		//get reference point for parts list
		ObjectId partlistID = net.PartsListId;

		// With no parts list the map stays empty and every family lookup will miss.
		if (partlistID.IsNull) return output;

		//Read in the partslist object
		PartsList partslistObj = trans.GetObject(net.PartsListId, OpenMode.ForRead) as PartsList;

		if (partslistObj == null) return output;

		for (int ii = 0; ii < partslistObj.PartFamilyCount; ii++)
		{
			if (partslistObj[ii].IsNull) continue;
			PartFamily pf = trans.GetObject(partslistObj[ii], OpenMode.ForRead) as PartFamily;

			for (int m = 0; m < pf.PartSizeCount; m++)
			{
				ObjectId sizeId = pf[m];
				if (sizeId.IsNull) continue;

				PartSize ps = trans.GetObject(pf[m], OpenMode.ForRead) as PartSize;
				// When two families share a size name, the first family read keeps it.
				if (output.ContainsKey(ps.Name) == false)
				{
					output.Add(ps.Name, pf.Name);
				}
			}
		}

		return output;
	}

	//Keeps the pipes that start or end at the given structure, or all pipes when no structure is given
	private static ObjectIdCollection FilterPipesAtStructure (Transaction trans, ObjectIdCollection pipeIDs, ObjectId structureID)
	{
		ObjectIdCollection output = new ObjectIdCollection();

		foreach (ObjectId id in pipeIDs)
		{
			Pipe pp = trans.GetObject(id, OpenMode.ForRead) as Pipe;
			if (pp == null) continue;

			// A null structure keeps every id that opens as a Pipe; other ids are still dropped.
			if (structureID == ObjectId.Null)
			{
				output.Add(id);
				continue;
			}

			if (structureID == pp.StartStructureId || structureID == pp.EndStructureId)
			{
				output.Add(id);
			}
		}
		return output;
	}

	//Keeps the structures connected to the given pipe, or all structures when no pipe is given
	internal static ObjectIdCollection FilterStructuresByConnectedPipe (Transaction trans, ObjectIdCollection structIDs, ObjectId pipeID)
	{
		ObjectIdCollection output = new ObjectIdCollection();

		foreach (ObjectId id in structIDs)
		{
			Structure st = trans.GetObject(id, OpenMode.ForRead) as Structure;
			if (st == null) continue;

			if (pipeID == ObjectId.Null)
			{
				output.Add(id);
				continue;
			}

			int pipeCount = st.ConnectedPipesCount;
			bool connected = false;
			// Every connected slot is checked; one match is enough to keep the structure.
			for (int m = 0; m < pipeCount; m++)
			{
				ObjectId connectedPipe = st.get_ConnectedPipe(m);
				if (connectedPipe == pipeID)
				{
					connected = true;
				}
			}

			if (connected)
			{
				output.Add(id);
			}
		}
		return output;
	}

	private static bool IsNotPipeStart (Transaction trans, Pipe pp, ObjectId structureID)
	{
		bool output = false;
		if (structureID != pp.StartStructureId)
		{
			// The result starts false and is flipped once, so it is true whenever the structure is
			// not the start structure, including when it is the end or not connected at all.
			output = !output;
		}
		return output;
	}

	//Finds the shortest path between two network parts; the length comes back as -1 when no path can be found
	private static ObjectIdCollection FindShortestPath (Transaction trans, ObjectId startID, ObjectId endID, ref double length)
	{
		// Reset first so a value passed in by the caller never leaks out as a length.
		length = 0d;
		ObjectIdCollection path;
		try
		{
			path = Network.FindShortestNetworkPath(startID, endID, ref length);
		}
		catch
		{
			path = new ObjectIdCollection();
			length = -1d;
		}

		if (path.Count > 0)
		{
			// A non-empty path gets endID appended as its last entry; an empty path is left empty
			// so callers can tell there is no route.
			path.Add(endID);
		}
		return path;
	}
}
