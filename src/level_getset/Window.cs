/*
 * A small modeless dialog that writes each element's level name into a text parameter for chosen
 * categories. The user picks sample elements, and their distinct categories, stored in bics,
 * enable the set button. That button only raises an external event, and its handler later calls
 * sru inside Revit's API context. There, one transaction binds the shared parameter file to those
 * categories, fills in every instance, and reports filled and skipped counts per category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using SoltaDex.Revit.Extensions;
using SoltaDex.Revit.Tools;
using Raldaria.Forms;
using Raldaria.NET.Utilities;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Linq;

namespace level_getset
{
    public class Window : Raldaria.Forms.Form
    {
        private ExternalCommandData commandData;
        /// <summary>
        /// Categories from the last successful pick. It is null until then, and the set button is
        /// enabled only when it holds at least one entry.
        /// </summary>
        private BuiltInCategory[] bics;
        /// <summary>
        /// Built-in level parameters, tried in this order when an element's own LevelId isn't a
        /// valid level.
        /// </summary>
        private BuiltInParameter[] levelParams = new BuiltInParameter[]
            {
                BuiltInParameter.FAMILY_LEVEL_PARAM,
                BuiltInParameter.INSTANCE_SCHEDULE_ONLY_LEVEL_PARAM
            };

        /// <summary>
        /// Parameter names looked up last, after the built-in ones; their values are read as
        /// element ids.
        /// </summary>
        private string[] levelParamNames = new string[]
        {
            "Poziom"
        };

        /// <summary>
        /// Lets the modeless form get model changes done by Revit. It is created in the constructor
        /// and disposed when the form closes.
        /// </summary>
        private ExternalEvent setAndGetLevelExEvent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zadajPytanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem trybStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szybkiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bezpiecznyToolStripMenuItem;


        public Window(ExternalCommandData comData)
            : base(0.95, 0.2)
        {
            this.commandData = comData;
            setAndGetLevelExEvent = ExternalEvent.Create(new GetAndSetLevelHandler(this));
            InitializeComponent();
        }

        private void Window_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Process.Start("http://www.kvarto.example/suite/addins");
            // Cancelling stops WinForms from entering its context-help mode after the page is
            // opened.
            e.Cancel = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.setAndGetLevelExEvent.Dispose();
            base.OnFormClosed(e);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The form is hidden so the user can pick in the model view. A cancelled or failed
            // pick leaves bics as it was. Example: picking three walls and a door gives two
            // categories after Distinct.
            this.Hide();
            try
            {
                bics = Picking.pickSeveral(commandData.Application.ActiveUIDocument, "Wybierz elementy, należące do typów, do których ma zostać dodany parametr poziomu").Select(x => x.getCategory()).Distinct().ToArray();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException) { }
            catch (Exception) { }
            finally
            {
                button1.Enabled = bics != null && bics.Any();
                Show();
            }
            
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Raise only queues the request; sru runs later, when Revit calls the handler.
            setAndGetLevelExEvent.Raise();
        }

        /// <summary>
        /// Must run in Revit's API context through the external event, with bics non-null. Binding
        /// the parameter and filling in the values share one transaction, so an unexpected error
        /// undoes both.
        /// </summary>
        internal void sru() {
            UIDocument uid = commandData.Application.ActiveUIDocument;
            Document doc = uid.Document;
            using (Transaction t = new Transaction(doc))
            {
                try
                {
                    t.Start("Load and set level parameter");
                    string loc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LevelSharedParameter.txt");
                    // Nothing has changed yet when loading fails, so rolling back and stopping
                    // leaves the model as it was.
                    bool success = SharedParameters.load(doc, bics, loc, false);
                    if (!success)
                    {
                        t.RollBack();
                        MyMessageBox.error("Błąd przy ładowaniu parametrów współdzielonych", "Problem");
                        return;
                    }

                    List<Tuple<string, int, int>> report = new List<Tuple<string, int, int>>(bics.Length);

                    int last;
                    int errors;
                    foreach (BuiltInCategory bic in bics)
                    {
                        // Only instances are collected, since element types carry no level.
                        IList<Element> elems = new FilteredElementCollector(doc).WhereElementIsNotElementType().OfCategory(bic).ToElements();

                        errors = 0;
                        last = 0;
                        try
                        {
                            if (elems.Any())
                            {
                                maleSru(doc, elems, out last, out errors);
                            }

                        }
                        catch (Exception)
                        {
                            // The out arguments are written through while maleSru runs, so they
                            // hold its progress when it throws. After 3 elements set and 1
                            // skipped, the failing element is elems[4].
                            Element e = elems[last + errors];
                            ShowingElements.show(uid, e);
                            MyMessageBox.error("Błąd krytyczny na elemencie " + e.Name, "Operacja przerwana");
                            // Later categories are skipped, but finally still records this
                            // category's partial counts, and the changes already made are still
                            // committed.
                            break;
                        }
                        finally
                        {
                            // Example: 10 instances, 2 without a level give last 8, errors 2,
                            // reported as 8 OK; last already leaves the errors out.
                            report.Add(new Tuple<string, int, int>(doc.Settings.Categories.get_Item(bic).Name, last, errors));
                        }


                    }
                    t.Commit();

                    string[] s = report.Select(x => string.Format("{0}: {1} OK, błędy: {2}", x.Item1, x.Item2, x.Item3)).ToArray();

                    if (report.Count > 0)
                        MyMessageBox.info(string.Join(Environment.NewLine, s), "Raport");
                }
                catch (Exception)
                {
                    // Reached by an exception from loading, collecting or committing; all changes,
                    // including the parameter binding, are undone.
                    t.RollBack();
                    MyMessageBox.error("Błąd krytyczny, zmiany zostały cofnięte", "Operacja przerwana");
                }

            }

        }

        /// <summary>
        /// Counts in last the elements whose level was found and written, and in errors those with
        /// no level. last plus errors equals the number of elements handled so far.
        /// </summary>
        private void maleSru(Document doc, IList<Element> elems, out int last, out int errors)
        {
            last = 0;
            errors = 0;
            foreach (Element e in elems)
            {
                ElementId id = getLevelId(e);
                if (id == null)
                {
                    errors++;
                    continue;
                }

                // The level is stored by name, as text, so renaming the level later won't change
                // the stored value.
                e.getParameter("MATpoziom").Set(doc.getElement(id).Name);

                last++;
            }
        }

        /// <summary>
        /// Returns the first valid id from, in order, the element's LevelId, the levelParams
        /// built-ins, then the levelParamNames; null if none gives one. Missing parameters are
        /// skipped through the null-conditional calls.
        /// </summary>
        private ElementId getLevelId(Element e)
        {
            ElementId id = e.getLevelId();
            if (isCorrect(id))
                return id;
            
            foreach (BuiltInParameter biParam in levelParams)
            {
                id = e.get_Parameter(biParam)?.AsElementId();
                if (isCorrect(id))
                    return id;
            }

            foreach (string s in levelParamNames)
            {
                id = e.getParameter(s)?.AsElementId();
                if (isCorrect(id))
                    return id;
            }

            return null;
            
        }

        private bool isCorrect(ElementId id)
        {
            // Rejects null and non-positive ids, so ElementId.InvalidElementId (-1) counts as no
            // level.
            return id != null && id.IntegerValue > 0;
        }


        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyMessageBox.info("Prosta aplikacja służąca do zapisywania poziomu elementów w parametrze 'MATpoziom'."
                + Environment.NewLine + Environment.NewLine + "Wskaż elementy należące do wybranych kategorii i [Ustaw poziom]. "
                + "Program dodaje parametr do tych kategorii i wpisuje w nim nazwę poziomu każdego ich elementu.", "Pomoc");
        }

        private void zadajPytanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the default mail client with a new message to support.
            Process.Start("mailto:support@kvarto.example");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing the form triggers OnFormClosed and disposes it.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the set button starts disabled until a pick succeeds.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.trybStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szybkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bezpiecznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zadajPytanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(12, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = "Ustaw poziom";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trybStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(192, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // trybStripMenuItem
            // 
            this.trybStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.szybkiToolStripMenuItem,
            this.bezpiecznyToolStripMenuItem});
            this.trybStripMenuItem.Name = "trybStripMenuItem";
            this.trybStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.trybStripMenuItem.Text = "Tryb";
            this.trybStripMenuItem.Visible = false;
            // 
            // szybkiToolStripMenuItem
            // 
            this.szybkiToolStripMenuItem.Checked = true;
            this.szybkiToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.szybkiToolStripMenuItem.Name = "szybkiToolStripMenuItem";
            this.szybkiToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.szybkiToolStripMenuItem.Text = "Szybki";
            // 
            // bezpiecznyToolStripMenuItem
            // 
            this.bezpiecznyToolStripMenuItem.Name = "bezpiecznyToolStripMenuItem";
            this.bezpiecznyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.bezpiecznyToolStripMenuItem.Text = "Dokładny";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.zadajPytanieToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.helpToolStripMenuItem.Text = "Pomoc";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.manualToolStripMenuItem.Text = "Instrukcje";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // zadajPytanieToolStripMenuItem
            // 
            this.zadajPytanieToolStripMenuItem.Name = "zadajPytanieToolStripMenuItem";
            this.zadajPytanieToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.zadajPytanieToolStripMenuItem.Text = "Zadaj pytanie/zgłoś błąd";
            this.zadajPytanieToolStripMenuItem.Click += new System.EventHandler(this.zadajPytanieToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.aboutToolStripMenuItem.Text = "O programie";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button2.Location = new System.Drawing.Point(122, 57);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(58, 24);
            this.button2.TabIndex = 4;
            this.button2.Text = "Zamknij";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.AutoSize = true;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button3.Location = new System.Drawing.Point(12, 27);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(168, 24);
            this.button3.TabIndex = 5;
            this.button3.Text = "Określ typy elementów";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 92);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Window";
            this.Text = "Kvarto poziomy";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Window_HelpButtonClicked);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
