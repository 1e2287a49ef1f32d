/*
 * Revit calls Execute in a valid API context after the window raises its external event, and the
 * handler runs the window's update routine there.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SoltaDex.Revit.Extensions;
using SoltaDex.Revit.Tools;
using Raldaria.NET.Utilities;

namespace level_getset
{
    class GetAndSetLevelHandler : IExternalEventHandler
    {
        private Window w;
        public GetAndSetLevelHandler(Window w)
        {
            this.w = w;
        }
        public void Execute(UIApplication app)
        {
            w.sru();
        }

        public string GetName()
        {
            return "GetAndSetLevelHandler";
        }
    }
}
