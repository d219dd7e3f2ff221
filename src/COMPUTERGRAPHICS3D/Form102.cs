using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// The left window with the model tree. The designer gives the tree its one root node;
    /// CBeamData.MUpdateTreeView adds the beams under it, and an IFC import renames it.
    /// </summary>
    public partial class Form102 : Form
    {
        public CMainframe _MF1 { get; set; }

        public Form102(CMainframe AMF1)
        {
            InitializeComponent();
            _MF1 = AMF1;
        }
    }
}
