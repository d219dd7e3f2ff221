/*
 * Builds a list of section profiles and numbers each entry as it is added; CProfile serves both as
 * a single profile and as the holder of _ProfileList.
 */
using System.Collections.Generic;
using WELRENEX.ATOP;

namespace WELRENEX
{
    public class CProfile
    {
        /// <summary>
        /// Counter belonging to the holder instance; it is incremented before use, so the first
        /// profile added gets RefNo 1 and each later add gets the next number.
        /// </summary>
        public int _nextRefNo;

        public int RefNo { get; set; }
        public string ProfileType { get; set; }
        public string SectionName { get; set; }
        public float D { get; set; }
        public float Bf { get; set; }
        public float Tf { get; set; }
        public float Tw { get; set; }
        public float A { get; set; }
        public float T { get; set; }
        public List<CProfile> _ProfileList { get; set; }

        public CProfile()
        {
            _ProfileList = new List<CProfile>();
        }

        public void MAddpropertyinlist(string AProfileType, string ASectionName, float AD, float ABf,
                                        float ATf, float ATw, float AA, float AT)
        {
            _nextRefNo++;
            // Each entry gets its own empty _ProfileList and a zero counter, neither of which is
            // used on an entry.
            var profile = new CProfile
            {
                RefNo = _nextRefNo,
                ProfileType = AProfileType,
                SectionName = ASectionName,
                D = AD, Bf = ABf, Tf = ATf,
                Tw = ATw, A = AA, T = AT
            };
            _ProfileList.Add(profile);

        }

    }
}
