namespace WELRENEX.Models
{
    /// <summary>
    /// Saved beam of the .str file. The property names are the JSON keys. StartNode, EndNode,
    /// SOFFSET and EOFFSET hold "x,y,z" (invariant culture, optionally in parentheses); the
    /// flags and sizes are text.
    /// </summary>
    public class CBeamD
    {
        public int ID { get; set; }
        public string SITE { get; set; }
        public string ZONE { get; set; }
        public string DEPARTMENTNAME { get; set; }
        public string STRUCTURENAME { get; set; }
        public string BeamName { get; set; }
        public string StartNode { get; set; }
        public string EndNode { get; set; }
        public string SECTIONNAME { get; set; }
        public string PROFILETYPE { get; set; }
        public string MATERIALNAME { get; set; }
        public string BETAVALUE { get; set; }
        public string VIEWPROFILE { get; set; }
        public string BEAMSELECTIONSTS { get; set; }
        public string SRELEASES { get; set; }
        public string ERELEASES { get; set; }
        public string D { get; set; }
        public string BF { get; set; }
        public string TF { get; set; }
        public string TW { get; set; }
        public string SOFFSET { get; set; }
        public string EOFFSET { get; set; }
    }
}
