/*
 * Each instance is one node's record and can also serve as the store for a list of nodes.
 * MAddnodeinlist appends a node to _Nodes unless another node already lies within 0.01 units of
 * the given coordinates. The new node takes its ID and number from a one-shot overrideID if one is
 * set, and otherwise from one past the current maxima in the list. MGetallnode hands back the live
 * list itself.
 */
using System.Linq;
using System.Collections.Generic;
using WELRENEX;
using OpenTK;

namespace COMPUTERGRAPHICS3D
{
    public class CNodeData
    {
      public   CMainframe _MF1;
        public int _nextNodeNo;
        public int _nextID;
        public int ID { get; set; } 
        public string Site { get; set; }
        public string Zone { get; set; }
        public string Deptname { get; set; }
        public string StructureName { get; set; }
        public string Nodename { get; set; }
        public Vector3 Coordinates { get; set; } = Vector3.Zero;
        public Vector3 Scoords { get; set; } = Vector3.Zero;
        public int Nodeno { get; set; } = 0;
        public CNodeSelection CNS1 = new CNodeSelection();
        public bool Selectionsts { get; set; } = false;
        public bool InViewN { get; set; } = true;
        public string StaircaseName { get; set; } = "";
        /// <summary>
        /// When set, the next node that is actually added takes this value as both ID and Nodeno,
        /// and the field is then cleared.
        /// </summary>
        public int? overrideID { get; set; } = null;
        /// <summary>
        /// Every instance gets its own empty _Nodes, including the node records created by
        /// MAddnodeinlist.
        /// </summary>
        public CNodeData()
        {
            _Nodes = new List<CNodeData>();
        }


        public List<CNodeData> _Nodes { get; set; }
        public void MAddnodeinlist
            (string ASite, string AZone, string ADeptname, string AStrName,
             Vector3 ACords, Vector3 AScoords, bool ASelectsts, bool AInViewN = true)
        {

            bool isDuplicate = _Nodes.Any(n =>
                (n.Coordinates - ACords).LengthSquared < 0.0001f);

            // A duplicate returns before overrideID is read, so a pending override stays set for
            // the next call.
            if (isDuplicate)
            {
                return; // Skip adding
            }
            int id;
            int nodeNo;

            if (overrideID != null)
            {
                id = overrideID.Value;
                nodeNo = overrideID.Value;
                overrideID = null;          // IMPORTANT: reset immediately
            }
            else
            {
                // The counters restart from the list's current maxima, so numbering follows
                // whatever is stored now. For example, IDs {3, 7} give a new ID of 8. On an empty
                // list the counters keep their previous values.
                if (_Nodes.Count > 0)
                {
                    _nextID = _Nodes.Max(n => n.ID);
                    _nextNodeNo = _Nodes.Max(n => n.Nodeno);
                }

                _nextNodeNo++;
                _nextID++;

                id = _nextID;
                nodeNo = _nextNodeNo;
            }

            CNodeData N1 = new CNodeData
            {
                ID = id,
                Nodeno = nodeNo,
                Nodename = ($"N{nodeNo}"),
                Site = ASite,
                Zone = AZone,
                Deptname = ADeptname,
                StructureName = AStrName,
                Coordinates = ACords,
                Scoords = AScoords,
                Selectionsts = ASelectsts,
                InViewN = AInViewN
            };



            _Nodes.Add(N1);
        }

        public List<CNodeData> MGetallnode() => _Nodes;
    }
}
