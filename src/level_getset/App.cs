/*
 * Revit application entry point that, on startup, gets or creates a ribbon panel and adds one
 * large-icon push button that runs level_getset.Command from this same assembly.
 */
using System.Drawing.Imaging;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SoltaDex.Revit.Extensions;
using SoltaDex.Revit.Tools;
using Raldaria.NET.Utilities;

namespace level_getset
{
    class App : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication a)
        {
            RibbonPanel rp = a.getRibbonPanel("Kvarto", "Kvarto Dodatki", true);
            // Revit uses the assembly path and the full class name to find the command class, so
            // both must match the real command or the button fails when pressed.
            PushButtonData pbd = new PushButtonData(
                "Poziomy",
                "Poziomy",
                System.Reflection.Assembly.GetExecutingAssembly().Location,
                "level_getset.Command");
            pbd.LargeImage = Ribbons.loadIcon(Properties.Resources.add_level, ImageFormat.Png);
            pbd.ToolTip = "Określanie parametru poziomu wybranych elementów do zestawień";
            rp.AddItem(pbd);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication a)
        {
            return Result.Succeeded;
        }
    }
}
