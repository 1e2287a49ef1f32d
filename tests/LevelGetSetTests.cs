/*
 * Checks the level-name command: from a Polish-language model with two levels, each test reads
 * back the MATpoziom text written on each element and the one report or licence dialog caught by
 * Ui.Run. The report counts every element of the picked categories, not just the picked ones, as
 * doors 11 to 13 show.
 */
using Autodesk.Revit.UI;
using level_getset;
using Xunit;

namespace Tests
{
    public class LevelGetSetTests
    {
        private static UIApplication Model()
        {
            // Door 12 has its level only through FAMILY_LEVEL_PARAM and door 13 has none; only
            // door 10 and window 20 are on the select line.
            return Ui.Model(
                "language|Polish",
                "Level|1||Poziom 0",
                "Level|2||Poziom 1",
                "FamilyInstance|10|OST_Doors|D1|LevelId@=1",
                "FamilyInstance|11|OST_Doors|D2|LevelId@=2",
                "FamilyInstance|12|OST_Doors|D3|FAMILY_LEVEL_PARAM@=2",
                "FamilyInstance|13|OST_Doors|D4",
                "FamilyInstance|20|OST_Windows|W1|LevelId@=1",
                "select|10 20");
        }

        [Fact]
        public void Writes_each_picked_category_elements_level_name_and_reports()
        {
            var app = Model();
            var seen = Ui.Run(() =>
            {
                var w = new Window(new ExternalCommandData(app));
                w.Show();
                Ui.Click(w, "button3");
                Ui.Click(w, "button1");
            });
            // Door 13 is the one error; the newline is swapped for the platform's so the compared
            // text matches on any system.
            Assert.Equal(new[] { "Raport: Doors: 3 OK, błędy: 1\nWindows: 1 OK, błędy: 0".Replace("\n", System.Environment.NewLine) }, seen);
            Assert.Equal("Poziom 0", Ui.Value(app, 10, "MATpoziom"));
            Assert.Equal("Poziom 1", Ui.Value(app, 11, "MATpoziom"));
            Assert.Equal("Poziom 1", Ui.Value(app, 12, "MATpoziom"));
            Assert.Null(Ui.Value(app, 13, "MATpoziom"));
            Assert.Equal("Poziom 0", Ui.Value(app, 20, "MATpoziom"));
        }

        [Fact]
        public void A_picked_category_with_no_elements_left_is_reported_and_the_others_written()
        {
            var app = Model();
            var seen = Ui.Run(() =>
            {
                var w = new Window(new ExternalCommandData(app));
                w.Show();
                Ui.Click(w, "button3");
                // The user deletes the picked window in the model while the window is open.
                app.ActiveUIDocument.Document.elements.Remove(new Autodesk.Revit.DB.ElementId(20));
                Ui.Click(w, "button1");
            });
            // With window 20 gone the Windows line counts zero both ways, while the doors are
            // still written.
            Assert.Equal(new[] { "Raport: Doors: 3 OK, błędy: 1\nWindows: 0 OK, błędy: 0".Replace("\n", System.Environment.NewLine) }, seen);
            Assert.Equal("Poziom 0", Ui.Value(app, 10, "MATpoziom"));
        }

        [Fact]
        public void The_command_shows_the_registration_and_opens_no_window_without_a_licence()
        {
            var app = Model();
            Result result = Result.Failed;
            var seen = Ui.Run(() =>
            {
                result = Ui.Execute(new Command(), app);
                // Only Ui.Run's own main form is open, so no window was shown.
                Assert.Equal(1, System.Windows.Forms.Application.OpenForms.Count);
            });
            Assert.Equal(Result.Succeeded, result);
            Assert.StartsWith("REVITADDINS: Nie można aktywować licencji", Assert.Single(seen));
            // Nothing is written without a licence.
            Assert.Null(Ui.Value(app, 10, "MATpoziom"));
        }
    }
}
