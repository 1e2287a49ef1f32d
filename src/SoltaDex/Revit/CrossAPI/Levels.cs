/*
 * Reads an element's level id, and resolves a family instance's level id to a Level, giving null
 * if the element found isn't a Level.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Levels
    {
        public static ElementId getLevelId(Element e)
        {
                return e.LevelId;
        }

        public static Level getLevel(this FamilyInstance fi, Document doc)
        {
            return doc.GetElement(fi.LevelId) as Level;
        }
    }
}
