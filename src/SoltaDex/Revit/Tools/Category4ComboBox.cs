using Autodesk.Revit.DB;

namespace SoltaDex.Revit.Tools
{
    /// <summary>
    /// A category as a combo box item, shown by its name.
    /// </summary>
    public class Category4ComboBox
    {
        private Category category;

        public Category4ComboBox(Category category)
        {
            this.category = category;
        }

        public override string ToString()
        {
            return category.Name;
        }
    }
}
