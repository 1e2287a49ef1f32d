/*
 * Runs the request queued by the window when Revit raises the external event, inside Revit's API
 * context. Take reads and clears the pending request in one atomic step, so each raise performs at
 * most one renumbering, and None returns at once.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace elements_renumbering
{
    /// <summary>
    /// Defines the Revit execution environment.
    /// </summary>
    public class RequestHandler : IExternalEventHandler
    {
        private Request m_request = new Request();

        public Request Request
        {
            get { return m_request; }
        }

        public string GetName()
        {
            return "walls_layers External Event";
        }

        delegate void DoorOperation(FamilyInstance e);

        public void Execute(UIApplication uiapp)
        {
            try
            {
                switch (Request.Take())
                {
                    case RequestId.None:
                        {
                            return; // no request at this time - most likely we've been invoked by Idling event
                        }

                    case RequestId.SRU:
                        {
                            Window.thisForm.sru();
                        }
                        break;
                }
            }
            finally
            {
                // Runs even when sru throws, so the controls that MakeRequest disabled are
                // re-enabled on failure too.
                Application.thisApp.WakeFormUp();
            }
        }
    }
}
