// A small working replacement for the outside library Raldaria: Raldaria.NET.Utilities. The
// licence and update servers can't be had: the licence check always refuses, and the update
// check does nothing.
using System;
using System.IO;
using System.Windows.Forms;

namespace Raldaria.NET.Utilities
{
    public static class MyMessageBox
    {
        public static void info(string text, string caption = "")
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void warn(string text, string caption = "")
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void error(string text, string caption = "")
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public static class MyComboBox
    {
        /// <summary>
        /// Widens the drop-down list to its widest item.
        /// </summary>
        public static void updateDropDownWidth(ComboBox cb)
        {
            int width = cb.Width;
            foreach (object item in cb.Items)
                width = Math.Max(width, TextRenderer.MeasureText(cb.GetItemText(item), cb.Font).Width
                    + SystemInformation.VerticalScrollBarWidth);
            cb.DropDownWidth = width;
        }
    }

    /// <summary>
    /// An owner window given by its handle. Where the process reports no main window (0, as under
    /// Mono), the process's first open form stands for it.
    /// </summary>
    public class JtWindowHandle : IWin32Window
    {
        private readonly IntPtr handle;

        public JtWindowHandle(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get
            {
                if (handle != IntPtr.Zero || Application.OpenForms.Count == 0)
                    return handle;
                return Application.OpenForms[0].Handle;
            }
        }
    }

    public enum Lang
    {
        PL,
        EN,
    }

    public enum Active
    {
        INACTIVE,
        ACTIVE,
        ACTIVE_DEMO,
    }

    /// <summary>
    /// The licence check. Its server can't be had, so activeCheck always refuses: the status
    /// stays INACTIVE.
    /// </summary>
    public static class AppActivTool
    {
        public static Lang lang = Lang.EN;
        public static Active status = Active.INACTIVE;

        public static void activeCheck(string name, string key, int[] version, int trialDays)
        {
            status = Active.INACTIVE;
        }
    }

    /// <summary>
    /// The registration dialog. Its server can't be had: it says that the licence can't be
    /// activated.
    /// </summary>
    public class FullRegistration : Form
    {
        public FullRegistration(string name, string key, int[] version)
        {
            Text = name;
            var label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = AppActivTool.lang == Lang.PL
                    ? "Nie można aktywować licencji: serwer licencji jest niedostępny."
                    : "The licence can't be activated: the licence server can't be reached.",
            };
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    public class DemoFullRegistration : FullRegistration
    {
        public DemoFullRegistration(string name, string key, int[] version, int trialDays)
            : base(name, key, version)
        {
        }
    }

    public static class Updater
    {
        /// <summary>
        /// The tool's version, read from the version file.
        /// </summary>
        public static string getVersion(string path)
        {
            return File.ReadAllText(path).Trim();
        }

        /// <summary>
        /// Stands in for the update check against the vendor's server, which can't be had: does
        /// nothing.
        /// </summary>
        public static void start(string version, string url)
        {
        }
    }
}
