// Stand-in for Revit's user interface API (Autodesk.Revit.UI, .UI.Selection, .Attributes,
// .Exceptions), with only the members that the add-ins call. Revit, the host program, isn't here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }

    public class UIApplication
    {
        /// <summary>The running application, the one that external events hand to their handlers.</summary>
        internal static UIApplication running;

        public UIApplication(ApplicationServices.Application app, UIDocument uidoc)
        {
            Application = app;
            ActiveUIDocument = uidoc;
            running = this;
        }

        public ApplicationServices.Application Application { get; private set; }
        public UIDocument ActiveUIDocument { get; private set; }
    }

    public class UIDocument
    {
        public UIDocument(Document doc)
        {
            Document = doc;
            Selection = new Selection.Selection(doc);
        }

        public Document Document { get; private set; }
        public Selection.Selection Selection { get; private set; }

        /// <summary>Revit zooms its view to the element; the stand-in has no view to zoom.</summary>
        public void ShowElements(ElementId id)
        {
        }
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication app)
        {
            Application = app;
        }

        public UIApplication Application { get; private set; }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    /// <summary>
    /// Raise only queues the handler: it runs later on the UI thread, when the message loop
    /// comes to it, as Revit runs it when idle.
    /// </summary>
    public class ExternalEvent : IDisposable
    {
        private IExternalEventHandler handler;
        private readonly SynchronizationContext ui;

        private ExternalEvent(IExternalEventHandler handler)
        {
            this.handler = handler;
            ui = SynchronizationContext.Current;
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            return new ExternalEvent(handler);
        }

        /// <summary>
        /// Returns nothing here, where Revit's Raise returns an ExternalEventRequest saying whether
        /// the request was accepted.
        /// </summary>
        public void Raise()
        {
            ui.Post(_ =>
            {
                if (handler != null)
                    handler.Execute(UIApplication.running);
            }, null);
        }

        public void Dispose()
        {
            handler = null;
        }
    }

    public class PushButtonData
    {
        /// <summary>
        /// Name, text and assembly name are dropped here, where Revit's PushButtonData keeps them
        /// as properties.
        /// </summary>
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
        public string ToolTip { get; set; }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name)
        {
            Name = name;
        }

        private readonly List<PushButtonData> items = new List<PushButtonData>();
        public string Name { get; private set; }

        /// <summary>
        /// Returns nothing here, where Revit's AddItem returns the ribbon item it made.
        /// </summary>
        public void AddItem(PushButtonData item)
        {
            items.Add(item);
        }
    }

    public class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> tabs = new Dictionary<string, List<RibbonPanel>>();

        public void CreateRibbonTab(string tabName)
        {
            if (tabs.ContainsKey(tabName))
                throw new ArgumentException("The tab " + tabName + " already exists");
            tabs[tabName] = new List<RibbonPanel>();
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            return tabs[tabName].ToList();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            var panel = new RibbonPanel(panelName);
            tabs[tabName].Add(panel);
            return panel;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Nothing = 0,
        Element = 1,
    }

    /// <summary>
    /// What the user clicks when asked to pick is the current selection; nothing selected means
    /// that the user pressed Esc.
    /// </summary>
    public class Selection
    {
        private readonly Document doc;
        private List<ElementId> ids = new List<ElementId>();

        internal Selection(Document doc)
        {
            this.doc = doc;
        }

        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            ids = elementIds.ToList();
        }

        /// <summary>
        /// The type and prompt are ignored here, where Revit shows the prompt and waits for a pick.
        /// </summary>
        public Reference PickObject(ObjectType type, string prompt)
        {
            return PickObjects(type, prompt)[0];
        }

        public IList<Reference> PickObjects(ObjectType type, string prompt)
        {
            var picked = ids.Where(id => doc.GetElement(id) != null).Select(id => new Reference(id)).ToList();
            if (picked.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return picked;
        }
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual = 1,
        ReadOnly = 2,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; private set; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}
