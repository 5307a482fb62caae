using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Setting;

namespace NewPCLink
{
    /// <summary>
    /// The main window. It holds the database, the current language's resources and reference
    /// values for the pages, and shows the Display settings page filling the window.
    /// </summary>
    public class MainForm : Form
    {
        public static MainForm Default;
        public static DataBase _DBObj;
        /// <summary>The interface strings of the current language.</summary>
        public static ResourceManager rm;
        /// <summary>The current language's code, such as "sl".</summary>
        public static string APPLang;
        public static ReferenceValueStructure _stReferenceValue;

        private static readonly Size designSize = new Size(1890, 729);
        private readonly ST_Display st_Display;

        public MainForm()
        {
            Default = this;
            Text = "NewPCLink";
            BackColor = SoftwareDefined.color_white;
            ClientSize = designSize;

            _DBObj = new DataBase();
            setLocalResource(NewPCLink.Properties.Settings.Default.LangNo);
            _stReferenceValue = _DBObj.getReferenceValue(NewPCLink.Properties.Settings.Default.LangNo);

            st_Display = new ST_Display();
            st_Display.Dock = DockStyle.Fill;
            Controls.Add(st_Display);
            reloadSize();

            SizeChanged += (sender, e) => { if (WindowState != FormWindowState.Minimized) reloadSize(); };
            FormClosed += (sender, e) => NewPCLink.Properties.Settings.Default.Save();
        }

        /// <summary>Looks the language's code up and switches the interface strings to it.</summary>
        public void setLocalResource(int LangNo)
        {
            APPLang = _DBObj.getLangCode(LangNo);
            CultureInfo culture = new CultureInfo(APPLang);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            rm = new ResourceManager("NewPCLink.Language.Strings", typeof(MainForm).Assembly);
        }

        /// <summary>Scales the page from the window's client size against its design size.</summary>
        public void reloadSize()
        {
            Public_Function.fRateWidth = (float)ClientSize.Width / designSize.Width;
            Public_Function.fRateHeight = (float)ClientSize.Height / designSize.Height;
            st_Display.reloadSize();
        }
    }
}
