using Autodesk.Revit.DB;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Elements
    {
        /// <summary>
        /// This is a thin pass-through, so callers must handle a null result.
        /// </summary>
        public static Element getElement(Document doc, ElementId eid)
        {
            return doc.GetElement(eid);
        }
    }
}
