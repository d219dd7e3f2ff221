using System;
using System.Collections.Generic;
using System.Linq;
using OpenTK;
using COMPUTERGRAPHICS3D;

namespace WELRENEX
{
    /// <summary>
    /// Stores copy settings from MCopybeam or MCopyselectedbeams; MDraw then calls MCopy on the
    /// render thread, which writes the copies to _newbeamlist. MDraw names them, adds their end
    /// nodes and appends them.
    /// </summary>
    public class CBeamCopy
    {
        public string Isbeamcopy { get; set; }
        public string _CopyMethodSelected { get; set; }
        public List<string> _Copybeams { get; set; } = new List<string>();
        public List<CBeamData> _Beamlist { get; set; } = new List<CBeamData>();
        public List<CBeamData> _newbeamlist { get; set; } = new List<CBeamData>();
        public List<CNodeData> _Nodelist { get; set; } = new List<CNodeData>();
        public List<CNodeData> _newnodelist { get; set; } = new List<CNodeData>();
        public CNodeData _TargetNode { get; set; }
        private CMainframe _MF1;
        private float _offsetX;
        private float _offsetY;
        private float _offsetZ;
        private int _numcopies;

        public void MIntialize(CMainframe AMF1)
        {
            _MF1 = AMF1;
        }

        /// <summary>
        /// Names are split on ',', trimmed and later matched exactly against Beamname.
        /// _CopyMethodSelected must be set first ("CopyByName").
        /// </summary>
        public void MCopybeam(string Abeamnames, float AoffsetX, float AoffsetY, float AoffsetZ, int Anumcopies)
        {
            _Copybeams = Abeamnames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(n => n.Trim())
                                   .ToList();
            _offsetX = AoffsetX;
            _offsetY = AoffsetY;
            _offsetZ = AoffsetZ;
            _numcopies = Anumcopies;
            Isbeamcopy = "Yes";
        }

        /// <summary>
        /// Copies the beams with beamSelectionsts. _CopyMethodSelected must be set first
        /// ("CopySelected").
        /// </summary>
        public void MCopyselectedbeams(float AoffsetX, float AoffsetY, float AoffsetZ, int Anumcopies)
        {
            _offsetX = AoffsetX;
            _offsetY = AoffsetY;
            _offsetZ = AoffsetZ;
            _numcopies = Anumcopies;
            Isbeamcopy = "Yes";
        }

        public void MCopy()
        {
            _newbeamlist = new List<CBeamData>();
            _newnodelist = new List<CNodeData>();
            var beamsToCopy = _CopyMethodSelected switch
            {
                "CopyByName" => _Beamlist.Where(b => _Copybeams.Contains(b.Beamname)).ToList(),
                "CopySelected" => _Beamlist.Where(b => b.beamSelectionsts).ToList(),
                _ => null
            };
            // An empty or unknown method returns with both lists empty.
            if (beamsToCopy == null)
                return;

            foreach (var beam in beamsToCopy)
            {
                // Offsets accumulate: offset (2,0,0) with 3 copies gives copies at +2, +4 and +6
                // on X. ID and Beamname are set by the caller.
                for (int i = 1; i <= _numcopies; i++)
                {
                    Vector3 offset = new Vector3(_offsetX * i, _offsetY * i, _offsetZ * i);
                    _newbeamlist.Add(new CBeamData
                    {
                        Site = beam.Site,
                        Zone = beam.Zone,
                        Deptname = beam.Deptname,
                        StructureName = beam.StructureName,
                        Startcord = beam.Startcord + offset,
                        Endcord = beam.Endcord + offset,
                        SectionName = beam.SectionName,
                        ProfileType = beam.ProfileType,
                        MaterialName = beam.MaterialName,
                        BetaV = beam.BetaV,
                        GStartOffset = beam.GStartOffset,
                        GEndOffset = beam.GEndOffset,
                        LStartOffset = beam.LStartOffset,
                        LEndOffset = beam.LEndOffset,
                        ViewProfile = beam.ViewProfile,
                        StartReleases = beam.StartReleases,
                        EndReleases = beam.EndReleases,
                        ViewReleases = beam.ViewReleases,
                        D = beam.D,
                        Bf = beam.Bf,
                        Tf = beam.Tf,
                        Tw = beam.Tw,
                        StaircaseName = beam.StaircaseName,
                        InViewB = true,
                        beamSelectionsts = false
                    });
                }
            }
            // Reset so a second MCopy call copies nothing until a method is chosen again.
            _CopyMethodSelected = string.Empty;
            Isbeamcopy = "No";
        }

        /// <summary>
        /// The first node within 0.01 of ACoords, the tolerance with which MAddnodeinlist drops
        /// duplicates; null if none.
        /// </summary>
        public CNodeData FindNodeByCoordinates(Vector3 ACoords)
        {
            return _MF1.CND1._Nodes.FirstOrDefault(n => (n.Coordinates - ACoords).LengthSquared < 0.0001f);
        }
    }
}
