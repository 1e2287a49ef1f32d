/*
 * Adds a ribbon push button in Revit at startup and manages one modeless renumbering window for
 * the session. ShowForm builds the window together with a fresh request handler and external
 * event, which the window uses to run its work in Revit's API context. The window disposes the
 * event and clears both static fields when it closes. The handler calls WakeFormUp after each
 * request so that the window's controls come back on.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ElementsRecognition = SoltaDex.Revit.Tools.ElementsRecognition;
using Raldaria.NET.Utilities;
using SoltaDex.Revit.Tools;
using SoltaDex.Revit.CrossAPI;
using SoltaDex.Revit.Extensions;
using elements_renumbering.Properties;

namespace elements_renumbering
{
    public class Application : IExternalApplication
    {
        #region Fields

        private Window m_MyForm;
        internal static RequestHandler m_Handler;
        internal static ExternalEvent m_ExEvent;
        /// <summary>
        /// Set in OnStartup so that the handler can reach this instance without being passed a
        /// reference.
        /// </summary>
        internal static Application thisApp = null;

        #endregion Fields

        #region IExternalApplication

        public Result OnShutdown(UIControlledApplication application)
        {
            if (m_MyForm != null && m_MyForm.Visible)
                m_MyForm.Close();
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            var rp = application.getRibbonPanel("MAT", "MAT Dodatki", true);
            // The button runs the class named elements_renumbering.Commands from this assembly
            // file, so that string must match the command type's full name exactly.
            rp.AddItem(new PushButtonData("Renumeracja", "Renumeracja",
                System.Reflection.Assembly.GetExecutingAssembly().Location, "elements_renumbering.Commands")

            { LargeImage = Ribbons.loadIcon(Resources.elements_renumbering, System.Drawing.Imaging.ImageFormat.Png)
            , ToolTip = "Renumeracja wybranych elementów projektu" } );
            m_MyForm = null;
            thisApp = this;
            return Result.Succeeded;
        }

        #endregion

        public void ShowForm(ExternalCommandData commandData)
        {
            // If not already displayed or disposed, create and load the window with new events.
            if (m_MyForm == null || m_MyForm.IsDisposed)
            {
                // The handler and event are recreated only together with a new window, because
                // closing the window disposes them; while a window is open, a second call does
                // nothing.
                m_Handler = new RequestHandler();
                m_ExEvent = ExternalEvent.Create(m_Handler);

                // create a new instance of the our form.
                m_MyForm = new Window(commandData);
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                IntPtr revitHandle = currentProcess.MainWindowHandle;
                m_MyForm.Show(new JtWindowHandle(revitHandle));
            }
        }

        public void WakeFormUp()
        {
            if (m_MyForm != null)
                m_MyForm.WakeUp();
        }
    }
}
