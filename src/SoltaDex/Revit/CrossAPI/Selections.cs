/*
 * Extension methods that replace the current Revit UI selection with nothing, with a list of
 * elements, or with a single element or id. Each call hands SetElementIds a whole new id set, so
 * any earlier selection is dropped rather than added to.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Selections
    {
        public static void clear(this Selection s)
        {
            s.SetElementIds(new System.Collections.ObjectModel.Collection<ElementId>());
        }

        public static void setSelectionElements(this Selection s, IEnumerable<Element> list)
        {
            s.SetElementIds(list.Select(e => e.Id).ToList());
        }

        public static void setSelectionElement(this Selection s, Element e)
        {
            s.SetElementIds(new System.Collections.ObjectModel.Collection<ElementId> { e.Id});
        }

        public static void setSelectionElement(this Selection s, ElementId eid, Document doc)
        {
            s.SetElementIds(new System.Collections.ObjectModel.Collection<ElementId> { eid });
        }
    }
}
