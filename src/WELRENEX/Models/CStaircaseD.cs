/*
 * Staircase record: name, start node name, height, riser count, tread and clearance sizes, beta
 * angle, section name and profile, and four section values.
 */
namespace WELRENEX.Models
{
    public class CStaircaseD
    {
       public int ID {  get; set; }
       public string Name { get; set; }
       public string StartNodeName { get; set; }
        public float Height { get; set; }
        public int RiserNo { get; set; }
        public float TreadWidth { get; set; }
        public float TreadThickness { get; set; }
        public float ClearWidth { get; set; }
        public float ClearGap { get; set; }
        public float BetaAngle { get; set; }
        public string SectionName { get; set; }
        public string SectionProfile { get; set; }
        public float SectionD { get; set; }
        public float SectionBf { get; set; }
        public float SectionTf { get; set; }
        public float SectionTw { get; set; }
        /// <summary>
        /// A selection flag stored with the staircase.
        /// </summary>
        public bool StairSelectionsts { get; set; }
    }
}
