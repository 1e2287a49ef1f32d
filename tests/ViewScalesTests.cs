/*
 * Covers the view-scales add-in: without a licence its command is cancelled after one dialog and
 * writes no Skala parameter, and SharedParameters.load is checked against a temporary shared
 * parameter file by reading which elements then carry each definition.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SoltaDex.Revit.Tools;
using view_scales;
using Xunit;

namespace Tests
{
    public class ViewScalesTests
    {
        [Fact]
        public void The_command_shows_the_registration_and_is_cancelled_without_a_licence()
        {
            var app = Ui.Model("View|1|OST_Views|Plan|VIEW_SCALE#=100", "View|2|OST_Views|Section|VIEW_SCALE#=50");
            Result result = Result.Failed;
            var seen = Ui.Run(() => result = Ui.Execute(new Command(), app));
            Assert.Equal(Result.Cancelled, result);
            Assert.StartsWith("REVITADDINS: The licence can't be activated", Assert.Single(seen));
            Assert.Null(Ui.Value(app, 1, "Skala"));
            Assert.Null(Ui.Value(app, 2, "Skala"));
        }

        private static string[] Bound(Document doc, string name)
        {
            return new FilteredElementCollector(doc).Where(e => e.GetParameters(name).Any()).Select(e => e.Name).ToArray();
        }

        [Fact]
        public void Load_binds_all_or_the_named_definitions_to_exactly_the_given_categories()
        {
            string path = Path.GetTempFileName();
            // Group G holds two text definitions, A and B, in Revit's tab-separated shared
            // parameter format.
            File.WriteAllText(path, "*GROUP\tID\tNAME\nGROUP\t1\tG\n"
                + "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\n"
                + "PARAM\t1\tA\tTEXT\t\t1\t1\nPARAM\t2\tB\tTEXT\t\t1\t1\n");
            Document doc = Ui.Model("FamilyInstance|1|OST_Doors|D", "FamilyInstance|2|OST_Windows|W").ActiveUIDocument.Document;
            var t = new Transaction(doc);
            // The loads run inside one open transaction, committed at the end.
            t.Start("load");
            // A missing file makes load return false and binds nothing.
            Assert.False(SharedParameters.load(doc, BuiltInCategory.OST_Doors, path + ".missing", false));
            Assert.Empty(Bound(doc, "A"));

            Assert.True(SharedParameters.load(doc, BuiltInCategory.OST_Doors, path, false));
            Assert.Equal(new[] { "D" }, Bound(doc, "A"));
            Assert.Equal(new[] { "D" }, Bound(doc, "B"));

            // Loading only A for windows moves A from D to W, so the given categories replace the
            // old binding, while B stays on D.
            Assert.True(SharedParameters.load(doc, BuiltInCategory.OST_Windows, path, "A", false));
            Assert.Equal(new[] { "W" }, Bound(doc, "A"));
            Assert.Equal(new[] { "D" }, Bound(doc, "B"));

            // An empty category list unbinds A entirely and still returns true.
            Assert.True(SharedParameters.load(doc, new BuiltInCategory[0], path, "A", false));
            Assert.Empty(Bound(doc, "A"));
            Assert.Equal(new[] { "D" }, Bound(doc, "B"));
            t.Commit();
            File.Delete(path);
        }
    }
}
