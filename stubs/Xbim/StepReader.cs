// Part of a stand-in replacement for the Xbim toolkit (not the real library) used by WELRENEX's IFC export/import.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xbim.Common;
using Xbim.Common.Step21;

namespace Xbim.Ifc
{
    /// <summary>
    /// Parses ISO 10303-21 text into a store: pass 1 creates one entity per instance under the file's label,
    /// pass 2 assigns the positional values through each class's attribute list.
    /// </summary>
    internal class StepReader
    {
        private sealed class Ref { public int Label; }
        private sealed class EnumValue { public string Name; }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly string s;
        private readonly IfcStore store;
        private int i;

        private StepReader(string text, IfcStore store) { s = text; this.store = store; }

        private char Peek => i < s.Length ? s[i] : '\0';

        internal static void Read(string text, IfcStore store)
        {
            var r = new StepReader(text, store);
            if (r.Keyword() != "ISO-10303-21") throw new InvalidDataException("not an ISO 10303-21 (STEP) file");
            r.Expect(';');
            // Any entity name without a matching concrete StepEntity class in this assembly
            // becomes an UnknownEntity, whereas Xbim has a typed class for every IFC4 entity.
            var types = typeof(StepEntity).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(StepEntity)) && !t.IsAbstract && t != typeof(UnknownEntity))
                .ToDictionary(t => t.Name.ToUpperInvariant());
            var pending = new List<(StepEntity Entity, List<object> Args)>();
            string schema = null;
            while (true)
            {
                r.SkipSpace();
                if (r.Peek == '#')
                {
                    r.i++;
                    int label = int.Parse(r.Token(char.IsDigit), Inv);
                    r.Expect('=');
                    r.SkipSpace();
                    StepEntity entity;
                    if (r.Peek == '(') { r.SkipComplex(); entity = new UnknownEntity("COMPLEX"); }
                    else
                    {
                        string name = r.Keyword();
                        var args = r.List();
                        entity = types.TryGetValue(name, out var type) ? (StepEntity)Activator.CreateInstance(type) : new UnknownEntity(name);
                        pending.Add((entity, args));
                    }
                    r.Expect(';');
                    store.Instances.Add(entity, label);
                    continue;
                }
                string keyword = r.Keyword();
                if (keyword == "END-ISO-10303-21") break;
                // Any FILE_SCHEMA not starting with IFC4, IFC2X3 included, is rejected once DATA
                // is reached, whereas Xbim's IfcStore.Open also reads IFC2X3 files.
                if (keyword == "DATA" && (schema == null || !schema.StartsWith("IFC4")))
                    throw new NotSupportedException("schema " + (schema ?? "(none)") + " is not supported; only IFC4 files can be read");
                r.SkipSpace();
                if (r.Peek == '(')
                {
                    var args = r.List();
                    if (keyword == "FILE_SCHEMA") schema = ((args.FirstOrDefault() as List<object>)?.FirstOrDefault() as string)?.ToUpperInvariant();
                }
                r.Expect(';');
            }
            store.Schema = schema == "IFC4X1" ? XbimSchemaVersion.Ifc4x1 : XbimSchemaVersion.Ifc4;
            foreach (var (entity, args) in pending) r.Assign(entity, args);
        }

        private void Assign(StepEntity entity, List<object> args)
        {
            var names = entity.StepAttributes.Split(',');
            for (int k = 0; k < names.Length && k < args.Count; k++)
            {
                var prop = entity.GetType().GetProperty(names[k]);
                if (prop == null || args[k] == null) continue;
                var type = prop.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)prop.GetValue(entity);
                    var itemType = type.GetGenericArguments()[0];
                    if (args[k] is List<object> items)
                        foreach (var item in items.Select(x => ToType(x, itemType)).Where(x => x != null)) list.Add(item);
                }
                else if (prop.CanWrite && ToType(args[k], type) is object value) prop.SetValue(entity, value);
            }
        }

        /// <summary>The parsed value as the property's type, or null when it does not fit.</summary>
        private object ToType(object raw, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (raw)
            {
                case Ref r: var target = store.Instances[r.Label]; return type.IsInstanceOfType(target) ? target : null;
                case EnumValue e: return type.IsEnum && Enum.IsDefined(type, e.Name) ? Enum.Parse(type, e.Name) : null;
                case bool b: return type == typeof(bool) ? (object)b : null;
                case string str: return type == typeof(string) ? str : null;
                case double _:
                case long _: return type == typeof(double) || type == typeof(int) ? Convert.ChangeType(raw, type, Inv) : null;
                default: return null;
            }
        }

        private void SkipSpace()
        {
            while (i < s.Length)
            {
                if (char.IsWhiteSpace(s[i])) i++;
                else if (string.CompareOrdinal(s, i, "/*", 0, 2) == 0) { int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = end < 0 ? s.Length : end + 2; }
                else break;
            }
        }

        private string Token(Func<char, bool> accept)
        {
            int start = i;
            while (i < s.Length && accept(s[i])) i++;
            return s.Substring(start, i - start);
        }

        private void Expect(char c)
        {
            SkipSpace();
            if (Peek != c) throw new InvalidDataException($"'{c}' expected at offset {i}");
            i++;
        }

        private string Keyword()
        {
            SkipSpace();
            if (!char.IsLetter(Peek)) throw new InvalidDataException($"keyword expected at offset {i}");
            return Token(c => char.IsLetterOrDigit(c) || c == '_' || c == '-').ToUpperInvariant();
        }

        private List<object> List()
        {
            Expect('(');
            var list = new List<object>();
            SkipSpace();
            if (Peek == ')') { i++; return list; }
            while (true)
            {
                list.Add(Value());
                SkipSpace();
                if (Peek != ',') { Expect(')'); return list; }
                i++;
            }
        }

        private object Value()
        {
            SkipSpace();
            char c = Peek;
            if (c == '$' || c == '*') { i++; return null; }
            if (c == '#') { i++; return new Ref { Label = int.Parse(Token(char.IsDigit), Inv) }; }
            if (c == '\'') return Str();
            if (c == '(') return List();
            if (c == '.')
            {
                i++;
                string text = Token(ch => ch != '.');
                i++;
                return text == "T" ? true : text == "F" ? (object)false : new EnumValue { Name = text };
            }
            if (char.IsDigit(c) || c == '-' || c == '+')
            {
                string t = Token(ch => char.IsDigit(ch) || "+-.Ee".IndexOf(ch) >= 0);
                return t.IndexOfAny(new[] { '.', 'E', 'e' }) >= 0 ? (object)double.Parse(t, NumberStyles.Float, Inv) : long.Parse(t, Inv);
            }
            Keyword(); // typed value such as IFCLABEL('x'): the inner value is taken
            var inner = List();
            return inner.Count > 0 ? inner[0] : null;
        }

        /// <summary>A string with doubled quotes and the \\, \X\hh and \X2\hhhh…\X0\ escapes decoded.</summary>
        private string Str()
        {
            var sb = new StringBuilder();
            i++;
            while (true)
            {
                if (i >= s.Length) throw new InvalidDataException("unterminated string");
                char c = s[i++];
                if (c == '\'')
                {
                    if (Peek != '\'') return sb.ToString();
                    i++;
                    sb.Append('\'');
                }
                else if (c == '\\' && string.CompareOrdinal(s, i, "X2\\", 0, 3) == 0)
                {
                    for (i += 3; i < s.Length && s[i] != '\\'; i += 4) sb.Append((char)Convert.ToInt32(s.Substring(i, 4), 16));
                    i += 4; // \X0\
                }
                else if (c == '\\' && string.CompareOrdinal(s, i, "X\\", 0, 2) == 0) { sb.Append((char)Convert.ToInt32(s.Substring(i + 2, 2), 16)); i += 4; }
                else if (c == '\\' && Peek == '\\') { i++; sb.Append('\\'); }
                else sb.Append(c);
            }
        }

        /// <summary>Skips a complex instance (A(...)B(...)), which the stub keeps only as an unknown entity.</summary>
        private void SkipComplex()
        {
            int depth = 0;
            do
            {
                if (Peek == '\'') { Str(); continue; }
                if (Peek == '(') depth++;
                else if (Peek == ')') depth--;
                i++;
            } while (depth > 0 && i < s.Length);
        }
    }
}
