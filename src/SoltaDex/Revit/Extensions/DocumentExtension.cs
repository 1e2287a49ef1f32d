/*
 * Adds getElement to Document, which just forwards the document and id to Elements.getElement.
 */
using Autodesk.Revit.DB;
using SoltaDex.Revit.CrossAPI;

namespace SoltaDex.Revit.Extensions
{
    public static class DocumentExtension
    {
        public static Element getElement(this Document doc, ElementId eid)
        {
            return Elements.getElement(doc, eid);
        }
    }
}
