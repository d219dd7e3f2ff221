using System.Collections.Generic;

namespace WELRENEX
{
    /// <summary>
    /// Acts both as one profile record and as the list holder. Each instance has its own list and
    /// counter.
    /// </summary>
    public class CProfile
    {
        public int _nextRefNo;
        public int RefNo { get; set; }
        public string ProfileType { get; set; }   // Indicates the type of the profile ( "S1" and "S2" and)
        public string SectionName {  get; set; }    // Indicates the Section name
        public float D { get; set; }           // Depth of the I-section
        public float Bf { get; set; }       // Flange width
        public float Tf { get; set; }         // Flange thickness
        public float Tw { get; set; }          // Web thickness
        public float A { get; set; }
        public float T {  get; set; }
        public List<CProfile> _ProfileList { get; set; }
        public CProfile()
        {
            _ProfileList = new List<CProfile>();
        }

        public void MAddpropertyinlist(
            string AProfileType, string ASectionName,
            float AD, float ABf, float ATf, float ATw, float AA, float AT)
        {
            // RefNo starts at 1 and rises per add on this instance. The added entries get their
            // own empty lists.
            _nextRefNo = _nextRefNo + 1;
            CProfile C1 = new CProfile { RefNo = _nextRefNo, ProfileType = AProfileType, SectionName = ASectionName, D = AD, Bf = ABf, Tf = ATf, Tw = ATw, A= AA, T = AT};
            _ProfileList.Add(C1);
        }
    }
}
