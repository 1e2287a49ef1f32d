using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SoltaDex.Revit.CrossAPI;

namespace SoltaDex.Revit.Tools
{
    public static class ShowingElements
    {
        /// <summary>
        /// Selects the element and shows it in the view.
        /// </summary>
        public static void show(UIDocument uidoc, Element e)
        {
            uidoc.Selection.setSelectionElement(e);
            uidoc.ShowElements(e.Id);
        }
    }
}
