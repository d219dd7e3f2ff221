/*
 * Carries a model's node and beam lists, each initialised empty rather than null.
 */
using System.Collections.Generic;
using WELRENEX.Models;

namespace WELRENEX
{
    public class CSaveModel
    {
        public List<CNodeD> Nodes { get; set; } = new List<CNodeD>();
        public List<CBeamD> Beams { get; set; } = new List<CBeamD>();
    }
}
