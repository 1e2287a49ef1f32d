/*
 * Renumbers the mark parameter of every document element that shares the picked element's class
 * and category, giving them 1 to N in the order of their current numeric marks. button3 picks a
 * sample element and records the filter and parameter, which enables button1. button1 queues a
 * request through the external event and disables the form. Revit then calls sru through the
 * static thisForm inside one transaction. The mode menu sets safe_mode, which changes how strictly
 * isBad screens existing marks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using SoltaDex.Revit.CrossAPI;
using SoltaDex.Revit.Tools;
using elements_renumbering.Properties;
using Category = SoltaDex.Revit.Tools.Category4ComboBox;

namespace elements_renumbering
{
    public partial class Window : Raldaria.Forms.Form
    {
        #region Fields

        /// <summary>
        /// Kept from construction; the active document is read from it at each pick and each
        /// renumbering, not fixed once.
        /// </summary>
        private ExternalCommandData commandData;
        /// <summary>
        /// Filled only by initCategories; comboBox1_DropDown reads it, so initCategories must run
        /// before the first drop-down.
        /// </summary>
        private Autodesk.Revit.DB.Category[] cats;

        /// <summary>
        /// type, bic, bip and sps are set together in button3_Click; sru filters by the first two
        /// and reads each mark by bip, falling back to the parameter named by sps.
        /// </summary>
        private Type type;
        private BuiltInCategory bic;
        private BuiltInParameter bip;
        private string sps;

        /// <summary>
        /// true means exact mode; it starts false to match the initially checked fast item.
        /// </summary>
        private bool safe_mode;

        #endregion Fields

        /// <summary>
        /// Set in the constructor, so the handler always calls sru on the most recently constructed
        /// window.
        /// </summary>
        internal static Window thisForm;

        #region IExternalEvent

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disposing the event and clearing the handler makes ShowForm create new ones for the
            // next window.
            Application.m_ExEvent.Dispose();
            Application.m_ExEvent = null;
            Application.m_Handler = null;
            base.OnFormClosed(e);    // do not forget call the base class
        }

        /// <summary>
        /// Enables or disables all controls of the form
        /// </summary>
        /// <param name="status"></param>
        private void EnableCommands(bool status)
        {
            // Only top-level controls are visited; disabling menuStrip1 also blocks its menu
            // items.
            foreach (Control ctrl in this.Controls)
                ctrl.Enabled = status;
        }

        /// <summary>
        /// Passes a request to the external event and raises it
        /// </summary>
        /// <param name="request"></param>
        private void MakeRequest(RequestId request)
        {
            // The request is stored before Raise so that the handler's Take finds it; the form
            // then stays disabled until WakeUp runs.
            Application.m_Handler.Request.Make(request);
            Application.m_ExEvent.Raise();
            DozeOff();
        }

        /// <summary>
        /// IDLE mode
        /// </summary>
        private void DozeOff()
        {
            this.EnableCommands(false);
        }

        /// <summary>
        /// Enable the buttons
        /// </summary>
        public void WakeUp()
        {
            this.EnableCommands(true);
        }

        #endregion

        /// <summary>
        /// Compares marks as numbers, so "10" sorts after "9", unlike a string comparison.
        /// Convert.ToUInt64 throws on non-digit text and on values above the ulong range.
        /// </summary>
        private int compareMarks(Element e1, Element e2)
        {
            ulong no1 = Convert.ToUInt64((e1.get_Parameter(bip) ?? e1.getParameter(sps)).AsString()),
                  no2 = Convert.ToUInt64((e2.get_Parameter(bip) ?? e2.getParameter(sps)).AsString());
            return no1.CompareTo(no2);
        }

        public Window(ExternalCommandData comData)
            : base(0.95,0.2)
        {
            this.commandData = comData;
            InitializeComponent();
            // Selects the placeholder item, the only entry until the first drop-down.
            comboBox1.SelectedIndex = 0;
            safe_mode = false;
            thisForm = this;
        }

        private void initCategories()
        {
            Categories mycats = this.commandData.Application.ActiveUIDocument.Document.Settings.Categories;
            cats = new Autodesk.Revit.DB.Category[] {
                mycats.get_Item(BuiltInCategory.OST_Doors),
                mycats.get_Item(BuiltInCategory.OST_Windows),
            };
        }

        private void Window_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Process.Start("http://www.orbis-addins.example/suite/nakladki-dodatki/architektura-i-konstrukcje");
            // Cancelling stops the form from switching into context-help mode after the page is
            // opened.
            e.Cancel = true;            
        }

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // Unsubscribing means the list is built only on the first drop-down; later drop-downs
            // keep those items.
            comboBox1.DropDown -= comboBox1_DropDown;
            comboBox1.Items.Clear();
            foreach (Autodesk.Revit.DB.Category cat in cats)
                comboBox1.Items.Add(new Category(cat));
            Raldaria.NET.Utilities.MyComboBox.updateDropDownWidth(comboBox1);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The form is hidden during the pick and shown again after any outcome, including a
            // cancelled pick, because both catch blocks swallow the exception.
            this.Hide();
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            try
            {
                Autodesk.Revit.DB.Element el = uidoc.pickOne("Wybierz element, należący do typu, którego elementy mają zostać przenumerowane");
                Autodesk.Revit.DB.Parameter mark = el.get_Parameter(BuiltInParameter.ALL_MODEL_MARK) ?? el.getParameter("Znak");
                if (mark == null)
                {
                    Raldaria.NET.Utilities.MyMessageBox.warn("Element nie posiada paremetru 'Znak'", "Nieprawidłowy element");
                }
                else
                {
                    // Only the presence of a mark is checked here, not its value; marks are
                    // screened later in sru.
                    type = el.GetType();
                    bic = el.getCategory();
                    bip = BuiltInParameter.ALL_MODEL_MARK;
                    sps = "Znak";
                    button1.Enabled = true;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException) { }
            catch (Exception) { } 
            this.Show();
        }

        /// <summary>
        /// Fast mode rejects only null or empty marks; exact mode also requires the whole string to
        /// parse as ulong, so "007" passes both and sorts as 7.
        /// </summary>
        private bool isBad(Parameter param)
        {
            if (safe_mode)
            {
                ulong dummy;
                // Example: "12a" is bad only in exact mode. In fast mode it passes here and makes
                // compareMarks throw later.
                return (param.AsString() == null || param.AsString().Length == 0
                    || !ulong.TryParse(param.AsString(), out dummy));
            }
            else
                return (param.AsString() == null || param.AsString().Length == 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The work is not done here, because document changes must run in Revit's API context
            // through the external event.
            MakeRequest(RequestId.SRU);
        }

        internal void sru()
        {
            Autodesk.Revit.DB.Document doc = commandData.Application.ActiveUIDocument.Document;
            Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc);
            if (trans.Start("elements renumbering") == TransactionStatus.Started)
            {
                try
                {
                    // Collects every element of the picked class and category in the whole
                    // document, not only the picked one.
                    var el_list = (new FilteredElementCollector(doc).OfClass(type).OfCategory(bic).ToElements() as List<Element>);
                    foreach (Element el in el_list)
                    {
                        // The scan stops at the first bad mark, so the question is asked at most
                        // once per run and the answer applies to all bad marks.
                        if (isBad(el.get_Parameter(bip) ?? el.getParameter(sps)))
                        {
                            if (MessageBox.Show("Stwierdzono wystąpienie elementu z nieokreślona wartością parametru."
                                + Environment.NewLine + "Czy przenumerować razem takimi elementami?" + Environment.NewLine
                                + "TAK - otrzymają najstarsze numery w przypadkowej kolejności" + Environment.NewLine
                                + "NIE - zostaną pominięte", "Problem", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                foreach (Element el2 in el_list)
                                {
                                    if (isBad(el2.get_Parameter(bip) ?? el2.getParameter(sps)))
                                        (el2.get_Parameter(bip) ?? el2.getParameter(sps)).Set(ulong.MaxValue.ToString());
                                }
                            }
                            else
                            {
                                List<Element> temp = new List<Element>();
                                foreach (Element el2 in el_list)
                                {
                                    if (!isBad(el2.get_Parameter(bip) ?? el2.getParameter(sps)))
                                        temp.Add(el2);
                                }
                                // Skipped elements keep their marks unchanged; the break right
                                // after this line ends the loop over the old list.
                                el_list = temp;
                            }
                            break;
                        }
                    }
                    // Sorting happens after bad labels are replaced or removed, so compareMarks
                    // sees only labels that passed isBad.
                    el_list.Sort(delegate(Element e1, Element e2)
                    { return compareMarks(e1, e2); });
                    // Numbers are written in sorted order starting at 1; sorted marks 2, 7, 10
                    // become 1, 2, 3, and equal marks get consecutive numbers in unspecified
                    // order.
                    for (int i = 0; i < el_list.Count; i++)
                    {
                        (el_list[i].get_Parameter(bip) ?? el_list[i].getParameter(sps)).Set((i + 1).ToString());
                    }
                    trans.Commit();
                    System.Media.SystemSounds.Asterisk.Play();
                }
                catch (InvalidOperationException)
                {
                    // List.Sort wraps an exception thrown by the comparer in
                    // InvalidOperationException, so a non-numeric mark that fast mode let through
                    // ends here. The rollback also undoes any largest-ulong marks already written.
                    trans.RollBack();
                    Raldaria.NET.Utilities.MyMessageBox.error("Zastosuj tryb dokładny", "Błąd");
                }
                catch(Exception)
                {
                    // Any other failure rolls back every change and gives only an audible signal.
                    trans.RollBack();
                    System.Media.SystemSounds.Hand.Play();
                }
                // The transaction is disposed after either a commit or a rollback.
                trans.Dispose();
            }
            else
            {
                trans.Dispose();
                // If the transaction did not start, nothing was changed.
                System.Media.SystemSounds.Hand.Play();
            }
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Raldaria.NET.Utilities.MyMessageBox.info("Prosta aplikacja służąca do przenumerowywania elementów wybranej kategorii."
                + Environment.NewLine + Environment.NewLine + "Wybierz kategorię obiektów poprzez wskazanie jednego do niej "
                + "należącego i [Przenumeruj]. Program sortuje wszystkie obiekty danej kategorii według numerów ich etykiet "
                + "(parametr 'Znak'), a następnie nadaje im nowe, kolejne numery.", "Pomoc");
        }

        private void zadajPytanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("mailto:support@orbis-addins.example");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // Shown modally, so the form waits until the About dialog closes.
            new About().ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void szybkiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two mode items act as a pair: clicking the checked fast item unchecks it and
            // turns exact mode on, and safe_mode always ends equal to the exact item's check
            // state.
            szybkiToolStripMenuItem.Checked = !szybkiToolStripMenuItem.Checked;
            bezpiecznyToolStripMenuItem.Checked = safe_mode = !szybkiToolStripMenuItem.Checked;
        }

        private void bezpiecznyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the fast item's handler, so whichever item is clicked, exactly one item is
            // left checked.
            bezpiecznyToolStripMenuItem.Checked = safe_mode = !bezpiecznyToolStripMenuItem.Checked;
            szybkiToolStripMenuItem.Checked = !bezpiecznyToolStripMenuItem.Checked;
        }
    }
}
