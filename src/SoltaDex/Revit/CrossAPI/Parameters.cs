/*
 * Returns the first parameter an element has under the given name, or null when it has none.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Parameters
    {
        public static Parameter getParameter(this Element e, string paramName)
        {
            return e.GetParameters(paramName).FirstOrDefault();
        }
    }
}
