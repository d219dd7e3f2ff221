using OpenTK;
using WELRENEX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    /// <summary>
    /// Holds one beam's data and, through _Beams, the beam list. Beams refer to their end nodes
    /// only by coordinates; the name is always "B" + ID.
    /// </summary>
    public class CBeamData
    {
        public int ID { get; set; }
        public string Site { get; set; }
        public string Zone { get; set; }
        public string Deptname { get; set; }
        public string StructureName { get; set; }
        public string Beamname { get; set; }
        public Vector3 Startcord { get; set; }
        public Vector3 Endcord { get; set; }
        public string StartNodeNo { get; set; }
        public string EndNodeNo { get; set; }
        public string SectionName { get; set; }
        public string ProfileType { get; set; } // S1 rectangle, S2 circle, S3 angle, S4 channel, S5 I
        public string MaterialName { get; set; }
        public string BetaV { get; set; } // beta angle in degrees, as text
        public Vector3 GStartOffset { get; set; }
        public Vector3 GEndOffset { get; set; }
        public Vector3 LStartOffset { get; set; }
        public Vector3 LEndOffset { get; set; }
        public bool ViewProfile { get; set; }
        public bool beamSelectionsts { get; set; }
        public bool StartReleases { get; set; }
        public bool EndReleases { get; set; }
        public bool ViewReleases { get; set; }
        public float D { get; set; } // section sizes in mm
        public float Bf { get; set; }
        public float Tf { get; set; }
        public float Tw { get; set; }
        public bool InViewB { get; set; } = true;
        public string StaircaseName { get; set; } = "";
        public CBeamSelection CBS1 = new CBeamSelection();

        public List<CBeamData> _Beams { get; set; }
        public int _nextID;
        private CMainframe _MF1;
        private Form102 _F102;

        public CBeamData()
        {
            _Beams = new List<CBeamData>();
        }

        public void MInitialize(CMainframe AMF1, Form102 AF102)
        {
            _MF1 = AMF1;
            _F102 = AF102;
        }

        public List<CBeamData> MGetallbeam()
        {
            return _Beams;
        }

        /// <summary>
        /// Adds the beam's name under the root node of Form102's tree, once per name. Called on the
        /// render thread, so the tree is changed on Form102's thread; a closed Form102 is skipped.
        /// </summary>
        public void MUpdateTreeView(CBeamData ABeam)
        {
            if (_F102 == null || _F102.IsDisposed)
                return;
            TreeView tv = _F102.TreeViewControl;
            string name = ABeam.Beamname;
            Action add = () =>
            {
                if (tv.IsDisposed)
                    return;
                TreeNode root = tv.Nodes.Count > 0 ? tv.Nodes[0] : tv.Nodes.Add("Structure");
                if (!root.Nodes.ContainsKey(name))
                    root.Nodes.Add(name, name);
            };
            if (tv.InvokeRequired)
                tv.BeginInvoke(add);
            else
                add();
        }
    }
}
