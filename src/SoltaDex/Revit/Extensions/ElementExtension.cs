/*
 * Adds getParameter and getLevelId to Element; both pass the element unchanged to the Parameters
 * and Levels helpers.
 */
using Autodesk.Revit.DB;
using SoltaDex.Revit.CrossAPI;

namespace SoltaDex.Revit.Extensions
{
    public static class ElementExtension
    {
        public static Parameter getParameter(this Element e, string paramName)
        {
            return Parameters.getParameter(e, paramName);
        }

        public static ElementId getLevelId(this Element e)
        {
            return Levels.getLevelId(e);
        }
    }
}
