/*
 * Node record with site, zone, department, structure and node names, and double-precision X/Y/Z
 * plus Vx/Vy/Vz, unlike CNodeE's float Vector3.
 */
namespace WELRENEX.Models
{
    public class CNodeD
    {
        public int ID { get; set; }
        public string SITE { get; set; }
        public string ZONE { get; set; }
        public string DEPARTMENTNAME { get; set; }
        public string STRUCTURENAME { get; set; }
        public string NODENAME { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Vx { get; set; }
        public double Vy { get; set; }
        public double Vz { get; set; }
    }
}
