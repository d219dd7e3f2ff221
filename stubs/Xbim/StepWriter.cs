// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;
using Xbim.Common;
using Xbim.Common.Step21;

namespace Xbim.Ifc
{
    /// <summary>Writes a model as ISO 10303-21 text, one entity per line in label order.</summary>
    internal static class StepWriter
    {
        internal const string GlobalIdDigits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>A random 128-bit number as 22 IFC base-64 digits; the first digit carries the top 2 bits.</summary>
        internal static string NewGlobalId()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            var sb = new StringBuilder(22);
            int bit = 0;
            for (int d = 0; d < 22; d++)
            {
                int value = 0;
                for (int k = d == 0 ? 2 : 6; k > 0; k--, bit++)
                    value = value << 1 | (bytes[bit >> 3] >> (7 - (bit & 7)) & 1);
                sb.Append(GlobalIdDigits[value]);
            }
            return sb.ToString();
        }

        internal static string Write(IfcStore model, string fileName)
        {
            var c = model.Credentials;
            var sb = new StringBuilder();
            sb.Append("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\n");
            sb.Append("FILE_NAME(").Append(Str(fileName)).Append(',').Append(Str(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", Inv)))
              .Append(",(").Append(Str(c.EditorsGivenName + " " + c.EditorsFamilyName)).Append("),(")
              .Append(Str(c.EditorsOrganisationName)).Append("),'Xbim.Stub',")
              .Append(Str(c.ApplicationFullName + " " + c.ApplicationVersion)).Append(",'');\n");
            // Every schema other than Ifc4x1 is written as IFC4 here, an Ifc2x3 model included;
            // Xbim itself writes IFC2X3 for such a model.
            sb.Append("FILE_SCHEMA(('").Append(model.Schema == XbimSchemaVersion.Ifc4x1 ? "IFC4X1" : "IFC4").Append("'));\nENDSEC;\nDATA;\n");
            foreach (var e in model.Instances.InLabelOrder)
            {
                var values = e.StepAttributes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(a => a[0] == '*' ? "*" : Value(e.GetType().GetProperty(a)?.GetValue(e)));
                sb.Append('#').Append(e.EntityLabel).Append('=').Append(e.StepName)
                  .Append('(').Append(string.Join(",", values)).Append(");\n");
            }
            return sb.Append("ENDSEC;\nEND-ISO-10303-21;\n").ToString();
        }

        private static string Value(object v)
        {
            switch (v)
            {
                case null: return "$";
                case StepEntity e: return "#" + e.EntityLabel;
                case string s: return Str(s);
                case bool b: return b ? ".T." : ".F.";
                case Enum en: return "." + en + ".";
                case int i: return i.ToString(Inv);
                case double d: return Real(d);
                case IList list: return list.Count == 0 ? "$" : "(" + string.Join(",", list.Cast<object>().Select(Value)) + ")";
                default: throw new NotSupportedException("cannot write " + v.GetType().Name);
            }
        }

        /// <summary>Round-trip digits, always with a decimal point ("5000.", "1.E-05"); NaN and infinities become "0.".</summary>
        private static string Real(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d)) return "0.";
            string s = d.ToString("R", Inv);
            int e = s.IndexOf('E');
            string mantissa = e < 0 ? s : s.Substring(0, e);
            if (mantissa.IndexOf('.') < 0) mantissa += ".";
            return e < 0 ? mantissa : mantissa + s.Substring(e);
        }

        private static string Str(string s)
        {
            var sb = new StringBuilder("'");
            foreach (char ch in s ?? "")
            {
                if (ch == '\'') sb.Append("''");
                else if (ch == '\\') sb.Append("\\\\");
                else if (ch < 32 || ch > 126) sb.Append("\\X2\\").Append(((int)ch).ToString("X4")).Append("\\X0\\");
                else sb.Append(ch);
            }
            return sb.Append('\'').ToString();
        }
    }
}
