using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace SoltaDex.Revit.Tools
{
    public static class Picking
    {
        /// <summary>
        /// Cancelling the pick throws Autodesk.Revit.Exceptions.OperationCanceledException.
        /// </summary>
        public static Element pickOne(this UIDocument uidoc, string prompt)
        {
            return uidoc.Document.GetElement(uidoc.Selection.PickObject(ObjectType.Element, prompt));
        }

        public static IList<Element> pickSeveral(this UIDocument uidoc, string prompt)
        {
            return uidoc.Selection.PickObjects(ObjectType.Element, prompt).Select(r => uidoc.Document.GetElement(r)).ToList();
        }
    }
}
