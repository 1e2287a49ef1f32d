using Autodesk.Revit.DB;
using System.Linq;

namespace SoltaDex.Revit.CrossAPI
{
    public static class Parameters
    {
        /// <summary>
        /// Several parameters can share one name, so this takes the first and returns null when
        /// there is none.
        /// </summary>
        public static Parameter getParameter(Element e, string paramName)
        {
            return e.GetParameters(paramName).FirstOrDefault();
        }
    }
}
