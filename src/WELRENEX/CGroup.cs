/*
 * CGroup is both a single group record and, through _GroupList, a list of such records.
 * MAddgroupinlist appends a new group whose RefNo is one above the largest RefNo already in the
 * list, or 1 if the list is empty.
 */
using COMPUTERGRAPHICS3D;
using System.Collections.Generic;
using System.Linq;

namespace WELRENEX
{
    public class CGroup
    {
        public int RefNo { get; set; } = 0;
        public string Groupname { get; set; } = null;
        public string Grouptype { get; set; } = null;
        public string Membernames { get; set; } = null;
        public string Nodenames { get; set; } = null;

        public List<CGroup> _GroupList = new List<CGroup> ();


        public void MAddgroupinlist(string AGroupname, string AGrouptype, string ANodenames, string AMembernames)
        {
            //Adding of Reference no.
            int referenceno = 1;
            if (_GroupList.Count > 0)
            {
                // Uses the maximum rather than the count, so a number below the maximum is never
                // handed out again. With RefNos 1, 2 and 5, the next is 6.
                referenceno = _GroupList.Max(x => x.RefNo) + 1;
            }

            CGroup cgroup = new CGroup();
            cgroup.RefNo =  referenceno;
            cgroup.Groupname = AGroupname;
            cgroup.Grouptype = AGrouptype;
            cgroup.Membernames = AMembernames;
            cgroup.Nodenames = ANodenames;
            _GroupList.Add(cgroup);
        }
    }
}
