// The example host, a stand-in for Revit's part in starting an add-in and no more: it reads a
// model file, opens a plain main window as Revit's, loads the application class that an .addin
// manifest names, runs a command class as a click on its button would, and when the add-in's
// windows have closed calls OnShutdown and prints each element's parameters.
//   RevitHost.exe <model file> <.addin manifest> <command class>
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            UIApplication uiapp;
            using (var reader = new StreamReader(args[0]))
                uiapp = ModelFile.Read(reader);
            XElement addin = XDocument.Load(args[1]).Root.Element("AddIn");
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[1])),
                addin.Element("Assembly").Value));
            Type appType = assembly.GetType(addin.Element("FullClassName").Value, true);
            var app = (IExternalApplication)Activator.CreateInstance(appType, true);
            var controlled = new UIControlledApplication();

            var main = new Form { Text = "Revit (stand-in)", Width = 640, Height = 400 };
            var closed = new Timer { Interval = 200 };
            closed.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count == 1)
                    main.Close();
            };
            main.Shown += (s, e) =>
            {
                try
                {
                    app.OnStartup(controlled);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("OnStartup: " + ex.GetType().Name + " (no WPF under Mono for the ribbon icon); going on");
                    // What OnStartup sets after its button.
                    FieldInfo thisApp = appType.GetField("thisApp", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    if (thisApp != null)
                        thisApp.SetValue(null, app);
                }
                var command = (IExternalCommand)Activator.CreateInstance(assembly.GetType(args[2], true), true);
                string message = "";
                Console.WriteLine(args[2] + ": " + command.Execute(new ExternalCommandData(uiapp), ref message, new ElementSet()));
                closed.Start();
            };
            Application.Run(main);
            app.OnShutdown(controlled);

            foreach (Element e in new FilteredElementCollector(uiapp.ActiveUIDocument.Document).OrderBy(x => x.Id.IntegerValue))
                Console.WriteLine(e.Id + " " + e.Name + ": " + string.Join(", ", e.Parameters));
            return 0;
        }
    }
}
