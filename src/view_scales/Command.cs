/*
 * Implements a ribbon command that writes each view's scale as text, such as "1:100", into a
 * shared parameter named Skala. Execute first runs the activation check and, for an active
 * registration, the update check, then asks the user to confirm. Next it binds Skala from
 * ScalesSharedParameter.txt beside the assembly to views as an instance parameter in one
 * transaction, and fills the values in a second. App adds the command's button to a ribbon panel
 * at startup.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using SoltaDex.Revit.Extensions;
using SoltaDex.Revit.Tools;

using Raldaria.NET.Utilities;

namespace view_scales
{
    /// <summary>
    /// Manual mode leaves transactions to the command, which is why Execute opens and commits its
    /// own two.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Check for update
            string version = Updater.getVersion(Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "version"));
            string url = "http://www.vendor.example/apps/update.php";
            string name = "REVITADDINS";
            string key = "{APP-KEY-PLACEHOLDER}";
            int[] p1 = { 1, 163, 1, 1 };
            // Registration handling
            AppActivTool.activeCheck(name, key, p1, 30); //30 days trial
            // Any host language other than Polish selects Lang.EN.
            AppActivTool.lang = (commandData.Application.Application.Language.ToString() == "Polish")
                ? Lang.PL : Lang.EN;
            // ACTIVE is the only status that lets the command run. Any other status shows a
            // registration dialog first.
            if (AppActivTool.status != Active.ACTIVE)
            {
                if (AppActivTool.status == Active.ACTIVE_DEMO)
                    new DemoFullRegistration(name, key, p1, 30).ShowDialog();
                else
                    new FullRegistration(name, key, p1).ShowDialog();
            }
            // The status is read again after the dialog; only a registration that ends up ACTIVE
            // lets the command go on, otherwise it returns Cancelled before the update check.
            if (AppActivTool.status != Active.ACTIVE)
                return Result.Cancelled;

            Updater.start(version, url);
            // End Check
            if (System.Windows.Forms.MessageBox.Show("Czy na pewno chcesz dodać/uaktualnić parametr skali do/we wszystkich widokach?", "Contoso skale widoków", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                return Result.Cancelled;
            Document doc = commandData.Application.ActiveUIDocument.Document;

            // Binding runs in its own transaction, committed before any value is written, so a
            // failed load rolls back and returns Failed with no view changed.
            using (Transaction t0 = new Transaction(doc))
            {
                t0.Start("Load shared parameters");
                string path = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ScalesSharedParameter.txt");
                // Only the definition named Skala is bound, to views, as an instance parameter;
                // false here also covers a missing file.
                if (!SharedParameters.load(doc, BuiltInCategory.OST_Views, path, "Skala", false))
                {
                    t0.RollBack();
                    MyMessageBox.error("Błąd przy ładowaniu parametrów współdzielonych", "Problem");
                    return Result.Failed;
                }
                t0.Commit();
            }
            using (Transaction t1 = new Transaction(doc))
            {
                try
                {
                    t1.Start("Set view scales");
                    var views = new FilteredElementCollector(doc).OfClass(typeof(View));
                    foreach (View v in views)
                    {
                        Parameter vScaleParam
                            = v.get_Parameter(BuiltInParameter.VIEW_SCALE);
                        Parameter sParam = v.getParameter("Skala");
                        // Views without a VIEW_SCALE parameter, or whose Skala parameter is
                        // missing or read-only, are skipped; a scale of 50 is written as "1:50".
                        if (vScaleParam != null && sParam != null
                            && !sParam.IsReadOnly)
                            sParam.Set("1:" + vScaleParam.AsInteger());
                    }
                    t1.Commit();
                    MyMessageBox.info("Operacja przebiegła pomyślnie");
                }
                catch (Exception)
                {
                    // Any exception undoes every value written in this pass, while the Skala
                    // binding from the first transaction stays committed.
                    t1.RollBack();
                    MyMessageBox.error("Błąd podczas wykonywania operacji", "Problem");
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
    }

    class App : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication a)
        {
            // The class name string given to the button must match the command's full name,
            // view_scales.Command, in this assembly.
            RibbonPanel panel = a.getRibbonPanel("Contoso", "Contoso Dodatki");
            panel.AddItem(new PushButtonData(
            "Skale\nwidoków", "Skale\nwidoków", Assembly.GetExecutingAssembly().Location, "view_scales.Command")
            {
                LargeImage = Ribbons.loadIcon(Properties.Resources.view_scales, System.Drawing.Imaging.ImageFormat.Png),
                ToolTip = "Dodawanie parametru skali dla widoków do zestawień"
            });
            return Result.Succeeded;
        }
        public Result OnShutdown(UIControlledApplication a)
        {
            return Result.Succeeded;
        }
    }
}
