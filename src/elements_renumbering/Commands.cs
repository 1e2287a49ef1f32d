using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace elements_renumbering
{
    /// <summary>
    /// The command of the ribbon button: shows the renumbering form.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Commands : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Application.thisApp.ShowForm(commandData);
            return Result.Succeeded;
        }
    }
}
