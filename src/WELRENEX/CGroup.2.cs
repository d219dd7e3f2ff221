/*
 * Keeps a group's name, type and node and member name strings, and lets one instance collect
 * further groups in its own list. Each added group is numbered one above the highest RefNo already
 * in that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using COMPUTERGRAPHICS3D; 

namespace WELRENEX
{
    public class CGroup

    {
        public int RefNo { get; set; }
        public string Groupname { get; set; }
        public string Grouptype { get; set; }
        public string Membernames { get; set; }
        public string Nodenames { get; set; }
        public void MAddgroupinlist(string AGroupname, string AGrouptype, string ANodenames, string AMembernames)
        {
            int Refno = 1;
            if (_GroupList.Count > 0)
            {
                // The next number comes from the highest RefNo rather than from Count, so with
                // RefNos 1, 2 and 5 the new group gets 6.
                Refno = (_GroupList.Max(x => x.RefNo) + 1);
            }
            CGroup A1 = new CGroup() { RefNo = Refno, Groupname = AGroupname, Grouptype = AGrouptype, Membernames = AMembernames, Nodenames = ANodenames };
            _GroupList.Add(A1);
        }
        public List<CGroup> _GroupList = new List<CGroup>();
    }
}
