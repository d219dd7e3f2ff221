/*
 * Container of imported elements, filled by IfcImporter.Import.
 */
using System.Collections.Generic;

namespace WELRENEX.IFC
{
    public class IfcModel
    {
        public List<IfcElement> Elements { get; private set; }

        public IfcModel()
        {
            Elements = new List<IfcElement>();
        }
    }
}
