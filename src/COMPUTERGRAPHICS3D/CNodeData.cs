/*
 * Describes one structural node and, on the instance that holds the model, keeps the list of all
 * nodes. MAddnodeinlist skips a point already present and picks the ID and node number either from
 * a one-shot override or from one past the current maxima. It appends by assigning a new list, so
 * a reference taken earlier through MGetallnode keeps the old contents.
 */
using OpenTK;
using WELRENEX;
using System.Collections.Generic;
using System.Linq;
using static COMPUTERGRAPHICS3D.CMainframe;

namespace COMPUTERGRAPHICS3D
{
    public class CNodeData
    {
        public int ID { get; set; }
        public string Site { get; set; }
        public string Zone { get; set; }
        public string Deptname { get; set; }
        public string StructureName { get; set; }
        public string Nodename { get; set; }
        public Vector3 Coordinates { get; set; }
        public Vector3 Scoords { get; set; }
        public int Nodeno { get; set; }
        public bool Selectionsts { get; set; }
        public bool InViewN { get; set; } = true;
        public string StaircaseName { get; set; } = "";
        public CNodeSelection CNS1 = new CNodeSelection();

        public List<CNodeData> _Nodes { get; set; }
        public int _nextNodeNo;
        public int _nextID;
        public CMainframe _MF1;

        public CNodeData()
        {
            _Nodes = new List<CNodeData>();
        }

        /// <summary>
        /// One-shot value: when set, the next node added gets it as both ID and Nodeno (name "N"
        /// plus it), and it is then cleared.
        /// </summary>
        public int? overrideID { get; set; } = null; // null normally


        public void MAddnodeinlist(string ASite, string AZone, string ADeptname, string AStrName, Vector3 ACords, Vector3 AScoords, bool ASelectsts, bool AInViewN = true)
        {
            // A point closer than 0.01 to an existing node (squared distance under 0.0001) is
            // dropped. The return comes before overrideID is read, so an override stays pending
            // for the next call.
            if (_Nodes.Any(n => (n.Coordinates - ACords).LengthSquared < 0.0001f))
                return;

            int idValue, numValue;

            if (overrideID.HasValue)
            {
                idValue = overrideID.Value;    // explicit ID
                numValue = overrideID.Value;   // same number for the node
                overrideID = null;             // reset after use
            }
            else
            {
                // Counters restart from the current maxima, so gaps are not refilled: IDs 1, 2 and
                // 5 give the new node ID 6. On an empty list the fields keep whatever they held
                // and are incremented from there.
                if (_Nodes.Count > 0)
                {
                    _nextID = _Nodes.Max(n => n.ID);
                    _nextNodeNo = _Nodes.Max(n => n.Nodeno);
                }

                _nextNodeNo++;
                _nextID++;

                idValue = _nextID;
                numValue = _nextNodeNo;
            }


            // Normal single node creation
            CNodeData node = new CNodeData
            {
                ID = idValue,
                Nodeno =  numValue,
                Nodename = $"N{numValue}",
                Site = ASite,
                Zone = AZone,
                Deptname = ADeptname,
                StructureName = AStrName,
                Coordinates = ACords,
                Scoords = AScoords,
                Selectionsts = ASelectsts,
                InViewN = AInViewN
            };

            // A new list is assigned, so the render thread's loops over the old one are not broken.
            _Nodes = new List<CNodeData>(_Nodes) { node };
        }

        public List<CNodeData> MGetallnode()
        {
            return _Nodes;
        }
    }
}
