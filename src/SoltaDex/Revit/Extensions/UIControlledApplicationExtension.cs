/*
 * Adds ribbon calls to UIControlledApplication that forward every argument to Ribbons;
 * getRibbonPanel passes setTab, which defaults to true.
 */
using Autodesk.Revit.UI;
using SoltaDex.Revit.Tools;

namespace SoltaDex.Revit.Extensions
{
    public static class UIControlledApplicationExtension
    {
        public static void setRibbonTab(this UIControlledApplication a, string tabName)
        {
			Ribbons.setRibbonTab(a,tabName);
		}
        public static RibbonPanel getRibbonPanel(this UIControlledApplication a, string tabName, string panelName, bool setTab = true)
		{
			return Ribbons.getRibbonPanel(a,tabName,panelName,setTab);
        }
    }
}
