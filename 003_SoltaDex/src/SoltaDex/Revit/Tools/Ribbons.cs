using Autodesk.Revit.UI;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace SoltaDex.Revit.Tools
{
    public static class Ribbons
    {
		/// <summary>
		/// CreateRibbonTab throws when the tab already exists, so every exception is swallowed to
		/// make this idempotent.
		/// </summary>
		public static void setRibbonTab(UIControlledApplication a, string tabName)
        {
            try
            {
                a.CreateRibbonTab(tabName);
            }
            catch (Exception)
            { }
        }
        public static RibbonPanel getRibbonPanel(UIControlledApplication a, string tabName, string panelName, bool setTab = true)
        {
            if (setTab)
                Ribbons.setRibbonTab(a, tabName);
            // Reusing a panel by name lets several add-ins share one panel. Without this, a second
            // CreateRibbonPanel call with the same name would fail.
            return a.GetRibbonPanels(tabName).Where(p => p.Name == panelName).FirstOrDefault()
                ?? a.CreateRibbonPanel(tabName, panelName);
        }
        public static BitmapImage loadIcon(Bitmap resource, ImageFormat format)
        {
            // The stream is left open because the BitmapImage reads from StreamSource, and it is
            // never disposed here.
            MemoryStream stream = new MemoryStream();
            resource.Save(stream, format);
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = stream;
            img.EndInit();
            return img;
        }
    }
}
