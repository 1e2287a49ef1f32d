// Stand-in only, not Revit's API: reads a small text model into a running application, for the
// example host and the tests. Revit, the host program, isn't here.
//
// A line an item, its fields split by '|'; blank lines and lines starting with '#' are left out.
//   language|Polish                        the application's language (a LanguageType)
//   select|10 20                           the current selection: what the user picks
//   <class>|<id>|<category>|<name>|<parameter>|...
//     an element: class FamilyInstance, Level or View; category a BuiltInCategory, or empty;
//     a parameter is Name=text, Name#=integer or Name@=element id, a BuiltInParameter's name
//     making it that built-in parameter; LevelId@=id sets the element's own level.
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit
{
    public static class ModelFile
    {
        public static UIApplication Read(TextReader reader)
        {
            var app = new ApplicationServices.Application(LanguageType.English_USA);
            var doc = new Document(app);
            var uidoc = new UIDocument(doc);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] f = line.Split('|').Select(x => x.Trim()).ToArray();
                if (f[0].Length == 0 || f[0].StartsWith("#"))
                    continue;
                if (f[0] == "language")
                    app.Language = (LanguageType)Enum.Parse(typeof(LanguageType), f[1]);
                else if (f[0] == "select")
                    uidoc.Selection.SetElementIds(f[1].Split(' ').Select(x => new ElementId(int.Parse(x))).ToList());
                else
                    ReadElement(doc, f);
            }
            return new UIApplication(app, uidoc);
        }

        private static void ReadElement(Document doc, string[] f)
        {
            var id = new ElementId(int.Parse(f[1]));
            Element e = f[0] == "FamilyInstance" ? new FamilyInstance(doc, id)
                : f[0] == "Level" ? new Level(doc, id)
                : f[0] == "View" ? (Element)new View(doc, id)
                : new Element(doc, id);
            if (f[2].Length > 0)
                e.Category = doc.Settings.Categories.get_Item((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), f[2]));
            e.Name = f[3];
            foreach (string p in f.Skip(4))
            {
                int eq = p.IndexOf('=');
                string name = p.Substring(0, eq).TrimEnd('#', '@');
                string text = p.Substring(eq + 1);
                object value = p[eq - 1] == '#' ? int.Parse(text)
                    : p[eq - 1] == '@' ? (object)new ElementId(int.Parse(text))
                    : text;
                BuiltInParameter bip;
                if (name == "LevelId")
                    e.LevelId = (ElementId)value;
                else
                    e.Add(new Parameter(doc, name, Enum.TryParse(name, out bip) ? bip : BuiltInParameter.INVALID, value));
            }
            doc.elements[id] = e;
        }
    }
}
