/*
 * Holds one staircase's settings: name, start node name, height, riser count, tread width and
 * thickness, clear width and gap, beta angle, section name and profile, and the section values D,
 * Bf, Tf and Tw. Every value is a plain property with no checks.
 */
namespace WELRENEX.Models
{
    public class CStaircaseD
    {
        public int ID { get; set; }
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
        /// This is a single flag, stored as set.
        /// </summary>
        public bool StairSelectionsts { get; set; }

    }
}
