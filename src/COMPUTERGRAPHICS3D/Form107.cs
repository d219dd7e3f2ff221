using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// The right-hand strip. It only hosts the dialogs that Form101 opens as MDI children, so it
    /// has no controls of its own; Form101 sets its border, place and size.
    /// </summary>
    public partial class Form107 : Form
    {
        public Form107()
        {
            InitializeComponent();
        }
    }
}
