/*
 * Thin static helpers that resolve an ElementId to its Element in a document, either directly or
 * from a boundary segment, and read a segment's element id.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Elements
    {
        public static Element getElement(Document doc, ElementId eid)
        {
            return doc.GetElement(eid);
        }

        public static Element getElement(this BoundarySegment bs, Document doc)
        {
            return doc.GetElement(bs.ElementId);
        }

        public static ElementId getElementId(this BoundarySegment bs)
        {
            return bs.ElementId;
        }
    }
}
