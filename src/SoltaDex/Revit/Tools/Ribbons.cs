/*
 * Ribbon setup helpers for add-in startup: make sure a tab exists, find or create a named panel on
 * it, and turn a System.Drawing bitmap into a WPF BitmapImage for button icons.
 */
using Autodesk.Revit.UI;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System;
using System.Linq;

namespace SoltaDex.Revit.Tools
{
    public static class Ribbons
    {
        public static void setRibbonTab(UIControlledApplication a, string tabName)
        {
            // Any exception is ignored, including the one Revit raises when a tab with this name
            // already exists, so calling this more than once is harmless.
            try
            {
                a.CreateRibbonTab(tabName);
            }
            catch (Exception) { }
        }

        public static RibbonPanel getRibbonPanel(UIControlledApplication a, string tabName, string panelName, bool setTab = true)
        {
            if (setTab)
                setRibbonTab(a, tabName);

            // The first panel with a matching name is reused, and a new one is created only when
            // none exists, so repeated startups don't add duplicate panels.
            return a.GetRibbonPanels(tabName).Where(p => p.Name == panelName).FirstOrDefault() ?? a.CreateRibbonPanel(tabName, panelName);
        }

        public static BitmapImage loadIcon(Bitmap resource, ImageFormat format)
        {
            // The stream is rewound and left open; BitmapImage reads it from the start when
            // initialised.
            MemoryStream stream = new MemoryStream();
            resource.Save(stream, format);
            stream.Position = 0;

            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            bmp.StreamSource = stream;
            bmp.EndInit();
            return bmp;
        }
    }
}
