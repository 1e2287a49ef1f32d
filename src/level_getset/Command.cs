/*
 * Runs when the ribbon button is pressed. It checks the add-in's activation and shows a
 * registration dialog when the add-in isn't fully active. Only when the add-in is active does it
 * open the modeless level window and start the update check. Execute returns Succeeded in every
 * case, so Revit treats a declined registration as a normal finish.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Reflection;
using System.Diagnostics;
using Raldaria.NET.Utilities;

namespace level_getset
{
    [TransactionAttribute(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            string tool_version = Updater.getVersion(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "version"));
            string tool_url = "http://updates.kvarto.example/apps/mtlv2.php";

            AppActivTool.activeCheck("REVITADDINS", "{00000000-0000-0000-0000-000000000000}", new int[] { 1, 163, 1, 1 }, 30);
            // The dialogs are shown in Polish when Revit runs in Polish, otherwise in English.
            AppActivTool.lang = commandData.Application.Application.Language.ToString() == "Polish" ? Lang.PL : Lang.EN;
            // The registration dialogs can change the status, so it is tested again below before
            // the window is opened.
            if (AppActivTool.status != Active.ACTIVE)
            {
                if (AppActivTool.status == Active.ACTIVE_DEMO)
                {
                    new DemoFullRegistration("REVITADDINS", "{00000000-0000-0000-0000-000000000000}", new int[] { 1, 163, 1, 1 }, 30).ShowDialog();
                }
                else
                {
                    new FullRegistration("REVITADDINS", "{00000000-0000-0000-0000-000000000000}", new int[] { 1, 163, 1, 1 }).ShowDialog();
                }
            }

            if (AppActivTool.status == Active.ACTIVE)
            {
                Window form = new Window(commandData);
                IntPtr jtPtr = Process.GetCurrentProcess().MainWindowHandle;
                // Show rather than ShowDialog keeps the window open after Execute returns. Owning
                // it by Revit's main window keeps it in front of Revit.
                form.Show(new JtWindowHandle(jtPtr));

                Updater.start(tool_version, tool_url);
            }

            return Result.Succeeded;
        }

    }
}
