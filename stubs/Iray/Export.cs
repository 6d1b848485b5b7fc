// Stand-in for the Iray library's scene export, not the renderer: it writes each element that the
// scene's roots reach, with its type, attributes, items and arguments, as text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using mi.Core;

namespace mi.neuraylib
{
    public unsafe partial struct IExport_api
    {
        /// <summary>
        /// 0 on success, -1 when a root is missing, -2 when the file cannot be written.
        /// </summary>
        public static int export_scene(IExport_api* self, ITransaction* transaction, sbyte* uri, sbyte* rootgroup, sbyte* caminst, sbyte* options)
        {
            Transaction scene = Base.From<Transaction>(transaction);
            string[] roots = { new string(rootgroup), new string(caminst), new string(options) };
            if (roots.Any(root => scene.Find(root) == null))
            {
                return -1;
            }
            var text = new StringWriter(CultureInfo.InvariantCulture);
            var written = new HashSet<string>();
            foreach (string root in roots)
            {
                Write(scene, root, text, written);
            }
            try
            {
                // Writes this stub's own format, one "element" block per reached element with
                // attribute, item and argument lines and a closing "end". Real Iray writes a scene
                // file in a format such as .mi, picked from the uri.
                File.WriteAllText(new string(uri), text.ToString());
            }
            catch (IOException)
            {
                return -2;
            }
            return 0;
        }

        private static void Write(Transaction scene, string name, StringWriter text, HashSet<string> written)
        {
            Element element = scene.Find(name);
            if (element == null || !written.Add(name))
            {
                return;
            }
            var reached = new List<string>(element.Items);
            text.WriteLine("element \"{0}\" \"{1}\"", name, element.TypeName);
            foreach (KeyValuePair<string, Data> attribute in element.Attributes)
            {
                text.WriteLine("    attribute {0} \"{1}\" {2}", attribute.Value.TypeName, attribute.Key, Format(attribute.Value, reached));
            }
            foreach (string item in element.Items)
            {
                text.WriteLine("    item \"{0}\"", item);
            }
            foreach (KeyValuePair<string, Expression> argument in element.Arguments)
            {
                Expression expression = argument.Value;
                if (expression.Call != null)
                {
                    reached.Add(expression.Call.Split('.')[0]);
                }
                text.WriteLine("    argument \"{0}\" = {1}", argument.Key, expression.Call != null ? "call \"" + expression.Call + "\"" : expression.Constant.TypeName + " " + Format(expression.Constant, reached));
            }
            text.WriteLine("end");
            foreach (string next in reached)
            {
                Write(scene, next, text, written);
            }
        }

        private static string Format(Data data, List<string> reached)
        {
            switch (data.Value)
            {
                case float[] values:
                    return string.Join(" ", values.Select(value => value.ToString(CultureInfo.InvariantCulture)));
                case string name when data.TypeName == "Ref" || data.TypeName == "light_profile":
                    reached.Add(name);
                    return "\"" + name + "\"";
                case string text:
                    return "\"" + text + "\"";
                case null:
                    return "null";
                default:
                    return string.Format(CultureInfo.InvariantCulture, "{0}", data.Value);
            }
        }
    }
}
