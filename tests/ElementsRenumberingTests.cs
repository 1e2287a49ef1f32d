/*
 * Drives the renumbering form end to end: each test builds a text model, opens the form through
 * the command on the shared UI thread, clicks its controls by name, and then checks the marks left
 * in the model and the dialogs recorded meanwhile. Where a test renumbers, button3 is clicked
 * before button1, and the marks show that button1 renumbers the picked element's category by
 * ascending old mark while other categories keep theirs.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using elements_renumbering;
using Xunit;

namespace Tests
{
    public class ElementsRenumberingTests
    {
        /// <summary>
        /// Doors 1 to 3 carry marks 7, 3 and 12, window 4 carries 5 and view 5 carries only a
        /// scale; the select line names door 1.
        /// </summary>
        private static readonly string[] model =
        {
            "FamilyInstance|1|OST_Doors|D1|ALL_MODEL_MARK=7",
            "FamilyInstance|2|OST_Doors|D2|ALL_MODEL_MARK=3",
            "FamilyInstance|3|OST_Doors|D3|ALL_MODEL_MARK=12",
            "FamilyInstance|4|OST_Windows|W1|ALL_MODEL_MARK=5",
            "View|5|OST_Views|Plan|VIEW_SCALE#=100",
            "select|1",
        };

        /// <summary>The command opens the form, as the ribbon button does once OnStartup has run.</summary>
        private static Window Open(UIApplication app)
        {
            elements_renumbering.Application.thisApp = new elements_renumbering.Application();
            Assert.Equal(Result.Succeeded, Ui.Execute(new Commands(), app));
            // The command must report success before the form it left in Window.thisForm is used.
            return Window.thisForm;
        }

        private static string[] Marks(UIApplication app, params int[] ids)
        {
            return ids.Select(id => Ui.Value(app, id, "ALL_MODEL_MARK")).ToArray();
        }

        private static void AssertAwake(Window w)
        {
            // Only the window's direct controls are checked, and a failure names the disabled
            // control.
            Assert.All(w.Controls.Cast<Control>(), c => Assert.True(c.Enabled, c.Name));
        }

        [Fact]
        public void Renumbers_the_picked_class_and_category_by_old_mark()
        {
            var app = Ui.Model(model);
            var seen = Ui.Run(() =>
            {
                Window w = Open(app);
                Ui.Click(w, "button3");
                Ui.Click(w, "button1");
                AssertAwake(w);
            });
            Assert.Empty(seen);
            // Doors sorted by old mark 3, 7, 12 get 1, 2, 3, so door 1 with 7 becomes 2, while
            // window 4 keeps 5.
            Assert.Equal(new[] { "2", "1", "3", "5" }, Marks(app, 1, 2, 3, 4));
        }

        [Theory]
        [InlineData(DialogResult.Yes, "4")]
        [InlineData(DialogResult.No, "")]
        public void An_empty_mark_is_numbered_last_or_left_out(DialogResult answer, string empty)
        {
            var app = Ui.Model(model.Concat(new[] { "FamilyInstance|6|OST_Doors|D4|ALL_MODEL_MARK=" }).ToArray());
            var seen = Ui.Run(() =>
            {
                Window w = Open(app);
                Ui.Click(w, "button3");
                Ui.Click(w, "button1");
                AssertAwake(w);
            }, answer);
            // A single dialog appears for the empty mark; with Yes door 6 is numbered after 12 as
            // 4, and with No it stays empty.
            Assert.StartsWith("Problem: ", Assert.Single(seen));
            Assert.Equal(new[] { "2", "1", "3", empty, "5" }, Marks(app, 1, 2, 3, 6, 4));
        }

        [Fact]
        public void A_mark_that_is_no_number_fails_in_fast_mode_and_asks_in_exact_mode()
        {
            var app = Ui.Model(model.Concat(new[] { "FamilyInstance|6|OST_Doors|D4|ALL_MODEL_MARK=12a" }).ToArray());
            var seen = Ui.Run(() =>
            {
                Window w = Open(app);
                Ui.Click(w, "button3");
                Ui.Click(w, "bezpiecznyToolStripMenuItem");
                Ui.Click(w, "szybkiToolStripMenuItem");
                Ui.Click(w, "button1");
                AssertAwake(w);
                // After the first dialog, answered OK, no mark has changed.
                Assert.Equal(new[] { "7", "3", "12", "12a" }, Marks(app, 1, 2, 3, 6));
                Ui.Click(w, "bezpiecznyToolStripMenuItem");
                Ui.Click(w, "button1");
                AssertAwake(w);
            }, DialogResult.OK, DialogResult.No);
            // The first run yields the caption-and-text string shown, and the second a Problem
            // dialog answered No, which leaves 12a out of the numbering.
            Assert.Equal(new[] { "Błąd: Zastosuj tryb dokładny" }, seen.Take(1));
            Assert.StartsWith("Problem: ", seen[1]);
            Assert.Equal(new[] { "2", "1", "3", "12a" }, Marks(app, 1, 2, 3, 6));
        }

        [Fact]
        public void An_element_with_no_mark_or_a_cancelled_pick_leaves_renumbering_off()
        {
            var app = Ui.Model(model);
            var seen = Ui.Run(() =>
            {
                Window w = Open(app);
                app.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(5) });
                Ui.Click(w, "button3");
                // View 5 has no mark, so the pick raises one dialog and keeps button1 disabled.
                Assert.False(w.Controls.Find("button1", true)[0].Enabled);
                app.ActiveUIDocument.Selection.SetElementIds(new ElementId[0]);
                Ui.Click(w, "button3");
                // An empty pick closes no form, raises no dialog and still leaves button1
                // disabled.
                Assert.True(w.Visible);
                Assert.False(w.Controls.Find("button1", true)[0].Enabled);
            });
            Assert.Equal(new[] { "Nieprawidłowy element: Element nie posiada paremetru 'Znak'" }, seen);
            Assert.Equal(new[] { "7", "3", "12", "5" }, Marks(app, 1, 2, 3, 4));
        }
    }
}
