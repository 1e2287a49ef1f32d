using Autodesk.Revit.DB;

namespace SoltaDex.Revit.Tools
{
    public static class ElementsRecognition
    {
        /// <summary>
        /// The built-in category of the element's category, whose id is that category's value.
        /// </summary>
        public static BuiltInCategory getCategory(this Element e)
        {
            return (BuiltInCategory)e.Category.Id.IntegerValue;
        }
    }
}
