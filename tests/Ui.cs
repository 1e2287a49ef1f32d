/*
 * Runs every test body on one background STA thread fed from a blocking queue, while the calling
 * thread waits for it to finish. A WinForms timer on that thread keeps ticking inside a modal
 * dialog's message loop, so it can record each dialog's caption and text and close it with the
 * next queued answer. The other helpers click controls, build the model and read its parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a test on a UI thread of its own, with a plain main window open as Revit's, and
    /// answers the modal dialogs that open meanwhile, keeping what each said.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// One UI thread for all tests: Mono's WinForms posts to the thread that first used it.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>
        /// As a background thread it never keeps the process alive; STA suits WinForms.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (Action a in work.GetConsumingEnumerable())
                    a();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static List<string> Run(Action test, params DialogResult[] answers)
        {
            var seen = new List<string>();
            Exception failure = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var main = new Form { Text = "Revit" };
                var answerer = new System.Windows.Forms.Timer { Interval = 50 };
                var queue = new Queue<DialogResult>(answers);
                answerer.Tick += (s, e) =>
                {
                    // OpenForms is copied since forms may close during the loop; a form already
                    // given a result is skipped, so each dialog is recorded once.
                    foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                        if (f.Modal && f.Visible && f.DialogResult == DialogResult.None)
                        {
                            seen.Add(Said(f));
                            // Answers go in the order given, then OK: with OK, No the third dialog
                            // gets OK.
                            f.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                        }
                };
                try
                {
                    main.Show();
                    answerer.Start();
                    test();
                }
                catch (Exception ex)
                {
                    // Kept, not thrown, so the cleanup below still runs and the caller rethrows
                    // it.
                    failure = ex;
                }
                answerer.Stop();
                // Closing every form, the main one too, leaves the next test with none open.
                foreach (Form f in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    f.Close();
                done.Set();
            });
            done.Wait();
            if (failure != null)
                throw new Exception("On the UI thread", failure);
            return seen;
        }

        /// <summary>A dialog's caption and text: a MessageBox's text, or its controls' texts.</summary>
        private static string Said(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // When the form type has a non-public msgbox_text field its value is the text;
            // otherwise the direct controls' texts are joined with spaces.
            return f.Text + ": " + (text != null ? text.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
        }

        /// <summary>Clicks the form's button or menu item of that name and lets queued events run.</summary>
        public static void Click(Form f, string name)
        {
            Control[] found = f.Controls.Find(name, true);
            // A name found among the controls must be a Button; otherwise exactly one drop-down
            // item under the main menu must have it, or Single throws.
            if (found.Length > 0)
                ((Button)found[0]).PerformClick();
            else
                f.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                    .Single(m => m.Name == name).PerformClick();
            // Lets messages posted by the handler run before the test goes on.
            System.Windows.Forms.Application.DoEvents();
        }

        public static UIApplication Model(params string[] lines)
        {
            return ModelFile.Read(new StringReader(string.Join("\n", lines)));
        }

        public static string Value(UIApplication app, int id, string name)
        {
            Parameter p = app.ActiveUIDocument.Document.GetElement(new ElementId(id)).GetParameters(name).FirstOrDefault();
            // A missing parameter gives null.
            return p == null ? null : p.AsString();
        }

        public static Result Execute(IExternalCommand command, UIApplication app)
        {
            string message = "";
            return command.Execute(new ExternalCommandData(app), ref message, new ElementSet());
        }
    }
}
