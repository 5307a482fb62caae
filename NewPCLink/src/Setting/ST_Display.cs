/*
 * Runs a settings page where the user picks the display language, the date format, the time format
 * and whether QC is switched on. The constructor builds the selector buttons and places the
 * language buttons on tab pages in the order the database gives each language. It then loads the
 * stored settings to mark the active buttons and records each control's layout so reloadSize can
 * rescale it later. The button handlers change only the pending fields df, tf, Language and
 * ShowQC, and clear the sibling buttons. Nothing is stored until the OK picture is clicked. The OK
 * handler then writes only the groups that differ from the snapshot taken by load, and Spanish,
 * German and French offer 24-hour time only.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.Setting
{
    /// <summary>
    /// The page shows a language row on a tab control, a date row, a time row and a QC switch. Each
    /// row acts as a radio group kept by hand in the handlers below.
    /// </summary>
    public class ST_Display : UserControl
    {
        #region 【變數宣告】
        /// <summary>
        /// These numbers are the values kept in Settings.Default.LangNo and, as text, in the
        /// Language field. Init and reloadSize compare against them, so the value 1 means English
        /// everywhere.
        /// </summary>
        public enum LanguageEnum
        {
            English = 1, Spanish = 2, Swedish = 3, German = 4, Finnish = 5, Franch = 6, Slovenija = 7, Romania = 8,Nederlands = 9,Turkish = 10
        }
        /// <summary>
        /// The ten language selectors are placed on g_TabControl pages. The four format selectors
        /// are added straight to p_Display, so they stay in view while the language pages are
        /// switched.
        /// </summary>
        ST_Select _English, _Spanish, _Swedish, _German, _Finnish, _Franch, _Slovenija, _MDY, _DMY, _TwelveHR, _TwentyFourHR, _Romania, _Nederlands,_Turkish;
        /// <summary>
        /// It is still false when InitControls hands it to every ST_Select constructor, because no
        /// handler has run by then.
        /// </summary>
        bool b_Click = false;
        /// <summary>
        /// These hold the pending codes. df "0" selects month-day-year and any other value selects
        /// the other date button. tf "0" selects 24-hour and any other value selects 12-hour.
        /// </summary>
        string tf = NewPCLink.Properties.Settings.Default.TimeFormat; string df = NewPCLink.Properties.Settings.Default.DateFormat;
        /// <summary>
        /// The language number is kept as text so it can sit in SaveArr beside the other values and
        /// be compared as a string.
        /// </summary>
        string Language = NewPCLink.Properties.Settings.Default.LangNo.ToString();
        /// <summary>
        /// This is the pending QC state. pb_QC_Click flips it, and it is saved only through
        /// pb_Ok_Click.
        /// </summary>
        bool ShowQC = NewPCLink.Properties.Settings.Default.ActiveQC;
        NewPCLink.General.DataBase.Language _Lang;
        /// <summary>
        /// Both arrays use the order {date format, time format, QC, language}, and pb_Ok_Click
        /// compares them by index 0 to 3.
        /// </summary>
        string[] InitArr; string[] SaveArr;

        int iLang_show_max = 5; // most language buttons on one tab page
        /// <summary>
        /// This is the language count read from the database, and it decides how many tab pages
        /// LangTabControl_init creates.
        /// </summary>
        int iLangCount=0;

        decimal proportion;

        private System.Windows.Forms.Panel p_Display;
        private System.Windows.Forms.Label l_Time;
        private System.Windows.Forms.Label l_Date;
        private System.Windows.Forms.Label l_Language;
        private System.Windows.Forms.PictureBox pb_Ok;
        private System.Windows.Forms.PictureBox pb_QC;
        private System.Windows.Forms.Label l_QC;
        private NewPCLink.General.G_TabControl g_TabControl;
        private System.Windows.Forms.PictureBox pb_next;
        private System.Windows.Forms.PictureBox pb_previous;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region 【初始化】
        /// <summary>
        /// The order matters. InitControls needs the designer labels to position the selectors, and
        /// LangTabControl_init needs the selectors to exist. saveUISize runs last so the geometry
        /// it records includes the final positions and the tab page contents.
        /// </summary>
        public ST_Display()
        {
            InitializeComponent();
            InitControls();
            LangTabControl_init();
            load();
            saveUISize();
        }
        /// <summary>
        /// It rebuilds the language pages from scratch and then adds every selector to its page or
        /// to the panel.
        /// </summary>
        private void LangTabControl_init()
        {            
            g_TabControl.TabPages.Clear();
            // It asks the database how many languages there are. A count of 7, for example, yields
            // two pages in the loop below.
            iLangCount = MainForm._DBObj.getLangCount();

            // With a count of zero or less it returns before any selector is added, so neither the
            // language buttons nor the four format buttons are placed.
            if (iLangCount <= 0)
            {
                return;
            }
            else if (iLangCount <= iLang_show_max)
            {
                // Up to five languages fit on this single page.
                TabPage _tabpage = new TabPage();
                g_TabControl.TabPages.Add(_tabpage);
            }
            else if (iLangCount > iLang_show_max)
            {
                // With more than five languages, one page is added per group of five, a partial
                // group included. For example, 7 languages give Ceiling(7 / 5) = 2 pages.
                for (int i = 0; i < Math.Ceiling((decimal)iLangCount / iLang_show_max); i++)
                {
                    TabPage _tabpage = new TabPage();
                    _tabpage.BackColor = Color.White;                    
                    g_TabControl.TabPages.Add(_tabpage);
                }
            }
        
            // The page index is the language's order divided by 6 using integer division. Orders 1
            // to 5 give page 0, and order 7 gives 7 / 6 = 1, the second page.
            g_TabControl.TabPages[getorder("en") / 6].Controls.Add(_English);
            g_TabControl.TabPages[getorder("fr") / 6].Controls.Add(_Franch);
            g_TabControl.TabPages[getorder("de") / 6].Controls.Add(_German);
            g_TabControl.TabPages[getorder("es") / 6].Controls.Add(_Spanish);
            g_TabControl.TabPages[getorder("sl") / 6].Controls.Add(_Slovenija);
            g_TabControl.TabPages[getorder("fi") / 6].Controls.Add(_Finnish);
            g_TabControl.TabPages[getorder("sv") / 6].Controls.Add(_Swedish);
            g_TabControl.TabPages[getorder("ro") / 6].Controls.Add(_Romania);
            g_TabControl.TabPages[getorder("nl") / 6].Controls.Add(_Nederlands);
            g_TabControl.TabPages[getorder("tr") / 6].Controls.Add(_Turkish);
           
            // The format selectors are added here, after the language pages, so they sit on the
            // panel itself.
            p_Display.Controls.Add(_MDY);
            p_Display.Controls.Add(_DMY);
            p_Display.Controls.Add(_TwelveHR);
            p_Display.Controls.Add(_TwentyFourHR);
        }
        /// <summary>
        /// The constructor calls it, and so do saveFail and Success after their message boxes
        /// close.
        /// </summary>
        public void load()
        {
            // Re-reads the stored formats and language so choices left unsaved are discarded
            // whenever the page is reloaded, including after each save message.
            df = NewPCLink.Properties.Settings.Default.DateFormat;
            tf = NewPCLink.Properties.Settings.Default.TimeFormat;
            Language = NewPCLink.Properties.Settings.Default.LangNo.ToString();
            // It snapshots the stored values as strings. ActiveQC becomes "True" or "False", the
            // same form ShowQC.ToString() gives in pb_Ok_Click, so an unchanged switch compares
            // equal.
            InitArr = new string[] { NewPCLink.Properties.Settings.Default.DateFormat, NewPCLink.Properties.Settings.Default.TimeFormat, NewPCLink.Properties.Settings.Default.ActiveQC.ToString(), NewPCLink.Properties.Settings.Default.LangNo.ToString() };
            // Init turns the reloaded values into button states.
            Init();
        }
        /// <summary>
        /// It first clears every language selector and then activates only the one matching the
        /// stored LangNo. A LangNo outside 1 to 10 leaves no language marked.
        /// </summary>
        private void Init()
        {
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
            // The 12-hour button is shown again, with the 24-hour button beside it, unless the
            // stored language below offers 24-hour time only.
            _TwelveHR.Visible = true;
            // The 24-hour button goes one button width plus a scaled 8-pixel gap to the right of
            // the 12-hour button.
            _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);

            switch (NewPCLink.Properties.Settings.Default.LangNo)
            {
                case (int)LanguageEnum.English: _English.SetActivate(); break;
                case (int)LanguageEnum.Spanish: _Spanish.SetActivate();
                    _TwelveHR.Visible = false;
                    // Forcing tf to "0" makes the time check below activate 24-hour even if the
                    // stored TimeFormat is "1". InitArr keeps the stored value, so pressing OK
                    // would then see a difference and save "0".
                    _TwentyFourHR.Location = _TwelveHR.Location; tf = "0";
                    break;
                case (int)LanguageEnum.Swedish: _Swedish.SetActivate(); break;
                case (int)LanguageEnum.German: _German.SetActivate();
                    _TwelveHR.Visible = false;
                    _TwentyFourHR.Location = _TwelveHR.Location; tf = "0";
                    break;
                case (int)LanguageEnum.Finnish: _Finnish.SetActivate(); break;
                case (int)LanguageEnum.Franch: _Franch.SetActivate();
                    _TwelveHR.Visible = false;
                    _TwentyFourHR.Location = _TwelveHR.Location; tf = "0";
                    break;
                case (int)LanguageEnum.Slovenija: _Slovenija.SetActivate(); break;
                case (int)LanguageEnum.Romania: _Romania.SetActivate(); break;
                case (int)LanguageEnum.Nederlands: _Nederlands.SetActivate(); break;
                case (int)LanguageEnum.Turkish: _Turkish.SetActivate(); break;
            }
            // Only "0" selects month-day-year, and every other stored value selects the other date
            // button.
            if (df == "0")
            {
                _MDY.SetActivate(); _DMY.SetUnActivate();
            }
            else
            {
                _DMY.SetActivate(); _MDY.SetUnActivate();
            }
            if (tf == "0")
            {
                _TwentyFourHR.SetActivate(); _TwelveHR.SetUnActivate();
            }
            else
            {
                _TwelveHR.SetActivate(); _TwentyFourHR.SetUnActivate();
            }

            // The QC image and ShowQC come straight from the stored setting, so an unsaved toggle
            // is undone here.
            if (NewPCLink.Properties.Settings.Default.ActiveQC)
            {
                pb_QC.BackgroundImage = global::NewPCLink.Properties.Resources.U_on;
                ShowQC = true;
            }
            else
            {
                pb_QC.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
                ShowQC = false;

            }
        }

        #endregion
        #region 【切換】
        #region 初始化
        /// <summary>
        /// It creates and wires the fourteen selectors and positions the panel, the OK picture and
        /// the page arrows. It runs before any tab pages exist.
        /// </summary>
        private void InitControls()
        {
            // The headings are placed first, because the selector positions below are computed
            // from l_Language, l_Date, l_Time and l_QC.
            TitleLabel();

            // The language selectors are created here, but LangTabControl_init adds them to the
            // pages later.
            _English = new ST_Select(ST_Select.LanguageEnum.English, b_Click);
            _Spanish = new ST_Select(ST_Select.LanguageEnum.Spanish, b_Click);
            _Swedish = new ST_Select(ST_Select.LanguageEnum.Swedish, b_Click);
            _German = new ST_Select(ST_Select.LanguageEnum.German, b_Click);
            _Finnish = new ST_Select(ST_Select.LanguageEnum.Finnish, b_Click);
            _Franch = new ST_Select(ST_Select.LanguageEnum.Franch, b_Click);
            _Slovenija = new ST_Select(ST_Select.LanguageEnum.Slovenija, b_Click);
            _Romania = new ST_Select(ST_Select.LanguageEnum.Romania, b_Click);
            _Nederlands = new ST_Select(ST_Select.LanguageEnum.Nederlands, b_Click);
            _Turkish = new ST_Select(ST_Select.LanguageEnum.Turkish, b_Click);

            // Each TabChange handler receives whether that button became active, and it clears the
            // other buttons in its group either way.
            _English.TabChange += _English_TabChange;
            _Spanish.TabChange += _Spanish_TabChange;
            _Swedish.TabChange += _Swedish_TabChange;
            _German.TabChange += _German_TabChange;
            _Finnish.TabChange += _Finnish_TabChange;
            _Franch.TabChange += _Franch_TabChange;
            _Slovenija.TabChange += _Slovenija_TabChange;
            _Romania.TabChange += _Romania_TabChange;
            _Nederlands.TabChange += _Nederlands_TabChange;
            _Turkish.TabChange += _Turkish_TabChange;

            // The tab control starts at the language heading's x position, directly below its
            // bottom edge.
            g_TabControl.Location = new Point(l_Language.Location.X, l_Language.Location.Y + l_Language.Height);
            // English's width serves as the width of every language button when columns are
            // computed.
            int columnStep = _English.Width + 8;

             // Column within a page. Orders above iLang_show_max (5) are shifted back by 5, so
             // order 7 goes to column 2 and lands at x = columnStep * 1. The columnStep spacing is
             // one button width plus an 8-pixel gap.
             _English.Location = new Point(columnStep * ((getorder("en") > iLang_show_max ? getorder("en") - iLang_show_max : getorder("en")) - 1), 10);
             _Franch.Location = new Point(columnStep * ((getorder("fr") > iLang_show_max ? getorder("fr") - iLang_show_max : getorder("fr")) - 1), 10);
             _German.Location = new Point(columnStep * ((getorder("de") > iLang_show_max ? getorder("de") - iLang_show_max : getorder("de")) - 1), 10);
             _Spanish.Location = new Point(columnStep * ((getorder("es") > iLang_show_max ? getorder("es") - iLang_show_max : getorder("es")) - 1), 10);
             _Slovenija.Location = new Point(columnStep * ((getorder("sl") > iLang_show_max ? getorder("sl") - iLang_show_max : getorder("sl")) - 1), 10);
             _Finnish.Location = new Point(columnStep * ((getorder("fi") > iLang_show_max ? getorder("fi") - iLang_show_max : getorder("fi")) - 1), 10);
             _Swedish.Location = new Point(columnStep * ((getorder("sv") > iLang_show_max ? getorder("sv") - iLang_show_max : getorder("sv")) - 1), 10);
             _Romania.Location = new Point(columnStep * ((getorder("ro") > iLang_show_max ? getorder("ro") - iLang_show_max : getorder("ro")) - 1), 10);
             _Nederlands.Location = new Point(columnStep * ((getorder("nl") > iLang_show_max ? getorder("nl") - iLang_show_max : getorder("nl")) - 1), 10);
             _Turkish.Location = new Point(columnStep * ((getorder("tr") > iLang_show_max ? getorder("tr") - iLang_show_max : getorder("tr")) - 1), 10);
            
             
            // BringToFront keeps each selector above its container's other children once it has
            // been added.
            _English.BringToFront();
            _Spanish.BringToFront();
            _Swedish.BringToFront();
            _German.BringToFront();
            _Finnish.BringToFront();
            _Franch.BringToFront();
            _Slovenija.BringToFront();
            _Romania.BringToFront();
            _Nederlands.BringToFront();
            _Turkish.BringToFront();

            // Both date selectors go in a row 40 pixels below the date heading.
            _MDY = new ST_Select(ST_Select.DateEnum.MDY, b_Click);
            _DMY = new ST_Select(ST_Select.DateEnum.YMD, b_Click);

            _MDY.TabChange += _MDY_TabChange;
            _DMY.TabChange += _DMY_TabChange;

            // This 40-pixel offset is not scaled, while the language handlers place the time row
            // with getReSizeLength(40).
            _MDY.Location = new Point(l_Language.Location.X, l_Date.Location.Y + 40);
            _DMY.Location = new Point(_MDY.Location.X + _MDY.Width + 8, _MDY.Location.Y);

          
            _MDY.BringToFront();
            _DMY.BringToFront();

            // The time selectors go in a row 40 pixels below the time heading, with the 24-hour
            // button to the right.
            _TwelveHR = new ST_Select(ST_Select.TimeEnum.TwelveHR, b_Click);
            _TwentyFourHR = new ST_Select(ST_Select.TimeEnum.TwentyFourHR, b_Click);

            _TwelveHR.TabChange += _TwelveHR_TabChange;
            _TwentyFourHR.TabChange += _TwentyFourHR_TabChange;

            _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + 40);
            _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Width + 8, _TwelveHR.Location.Y);

            _TwelveHR.BringToFront();
            _TwentyFourHR.BringToFront();

            // The QC switch sits 40 pixels below its heading, in line with the other rows.
            pb_QC.Location = new Point(l_Language.Location.X, l_QC.Location.Y + 40);
         
            // It centres the panel in the space to the right of a 212-pixel strip. With the design
            // sizes, a control 1890 wide and a panel 978 wide, x = Location.X + 212 + (1890 − 978
            // − 212) / 2 = Location.X + 562.
            p_Display.Location = new Point(this.Location.X + 212 + ((this.Width - p_Display.Width - 212) / 2), 40);
            pb_Ok.Image = NewPCLink.Properties.Resources.ST_ok_click;
            pb_Ok.Size = new System.Drawing.Size(pb_Ok.Image.Size.Width, pb_Ok.Image.Size.Height);
            // The OK picture is centred under the panel horizontally and aligned to the control's
            // bottom edge.
            pb_Ok.Location = new Point(p_Display.Location.X + ((p_Display.Width - pb_Ok.Width) / 2), this.Size.Height - pb_Ok.Height);

            pb_next.Image = NewPCLink.Properties.Resources.ST_Next;
            pb_previous.Image = NewPCLink.Properties.Resources.ST_Previous;
            // Both arrows take the size of the next arrow's image.
            pb_previous.Size = pb_next.Size = pb_next.Image.Size;
        }
        #endregion
        #region 語言部分
        /// <summary>
        /// Every language handler follows this pattern. When its button activates, it records the
        /// language number and lays out the time row. Whether or not it activated, it clears the
        /// other nine language buttons, so at most one stays marked. This handler leaves the
        /// 24-hour or 12-hour choice as it was.
        /// </summary>
        void _English_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.English).ToString();
                _TwelveHR.Visible = true;
                // The 12-hour button returns to its scaled slot below the time heading, and the
                // 24-hour button goes beside it.
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// This follows the same pattern as the English handler, except that Spanish allows only
        /// 24-hour time.
        /// </summary>
        void _Spanish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Spanish).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                // Calling the 24-hour handler directly sets tf to "0" and clears the 12-hour
                // button, so the pending value matches what the screen shows.
                _TwentyFourHR.SetActivate(); _TwentyFourHR_TabChange(true);
                // With the 12-hour button hidden, the 24-hour button takes its place at the start
                // of the row.
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }
            _English.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Swedish keeps both time formats, as English does.
        /// </summary>
        void _Swedish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Swedish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// German hides the 12-hour button and forces tf to "0", as Spanish does.
        /// </summary>
        void _German_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.German).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                _TwentyFourHR.SetActivate(); _TwentyFourHR_TabChange(true);
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();   
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Finnish keeps both time formats.
        /// </summary>
        void _Finnish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Finnish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// French hides the 12-hour button and forces tf to "0", as Spanish does.
        /// </summary>
        void _Franch_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Franch).ToString();
                _TwelveHR.Visible = false;
                _TwelveHR.SetUnActivate();
                _TwentyFourHR.SetActivate(); _TwentyFourHR_TabChange(true);
                _TwentyFourHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Slovenian keeps both time formats. If it is saved, pb_Ok_Click also updates the user
        /// profile when MainForm.APPLang is "sl".
        /// </summary>
        void _Slovenija_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Slovenija).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Romanian keeps both time formats.
        /// </summary>
        void _Romania_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Romania).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Nederlands.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Dutch keeps both time formats.
        /// </summary>
        void _Nederlands_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Nederlands).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Turkish.SetUnActivate();
        }
        /// <summary>
        /// Turkish keeps both time formats.
        /// </summary>
        void _Turkish_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                Language = ((int)LanguageEnum.Turkish).ToString();
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            _English.SetUnActivate();
            _Spanish.SetUnActivate();
            _Swedish.SetUnActivate();
            _German.SetUnActivate();
            _Finnish.SetUnActivate();
            _Franch.SetUnActivate();
            _Slovenija.SetUnActivate();
            _Romania.SetUnActivate();
            _Nederlands.SetUnActivate();
        }
        #endregion
        #region 選擇部分
        /// <summary>
        /// Activating this button records df "0". Its partner is cleared whatever isActive is, so
        /// the two date buttons act as one radio pair.
        /// </summary>
        void _MDY_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                df = "0";
            }
            _DMY.SetUnActivate();
        }
        /// <summary>
        /// Activating this button records df "1", the value Init treats as the non-month-first
        /// format.
        /// </summary>
        void _DMY_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                df = "1";
            }
            _MDY.SetUnActivate();
        }
        /// <summary>
        /// Activating this button records tf "1", which is 12-hour. The 24-hour partner is cleared
        /// either way.
        /// </summary>
        void _TwelveHR_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                tf = "1";
            }
            _TwentyFourHR.SetUnActivate();
        }
        /// <summary>
        /// Activating this button records tf "0", which is 24-hour. The Spanish, German and French
        /// handlers call it directly.
        /// </summary>
        void _TwentyFourHR_TabChange(bool isActive)
        {
            if (isActive)
            {
                b_Click = true;
                tf = "0";
            }
            _TwelveHR.SetUnActivate();
        }
        #endregion
        #region next & pre
        /// <summary>
        /// It moves one page forward, shows the previous arrow and hides the next arrow once the
        /// last page is reached. If the last page is already selected, it stays there and hides the
        /// next arrow.
        /// </summary>
        private void pb_next_Click(object sender, EventArgs e)
        {
            if (g_TabControl.SelectedIndex < g_TabControl.TabPages.Count - 1)
            {
                g_TabControl.SelectedIndex++;
                pb_previous.Visible = true;
                if (g_TabControl.SelectedIndex == g_TabControl.TabPages.Count - 1)
                    pb_next.Visible = false;
            }
            else
            {
                g_TabControl.SelectedIndex = g_TabControl.TabPages.Count - 1;
                pb_next.Visible = false;
            }
        }

        /// <summary>
        /// It moves one page back, mirroring pb_next_Click, and hides the previous arrow on the
        /// first page.
        /// </summary>
        private void pb_previous_Click(object sender, EventArgs e)
        {
            if (g_TabControl.SelectedIndex > 0)
            {
                g_TabControl.SelectedIndex--;
                pb_next.Visible = true;
                if (g_TabControl.SelectedIndex == 0)
                    pb_previous.Visible = false;
            }
            else
            {
                g_TabControl.SelectedIndex = 0;
                pb_previous.Visible = false;
            }
        }
        #endregion
        #endregion
        #region 【按鈕功能】
        /// <summary>
        /// It applies the font, a white background, the text and the position in one call, then
        /// refreshes the label so the change shows at once.
        /// </summary>
        private void l_Type(string t, Label l, Font f, int x, int y)
        {
            l.Font = f;
            l.BackColor = SoftwareDefined.color_white;
            l.Text = t;
            l.Location = new Point(x, y);
            l.Refresh();
        }
        /// <summary>
        /// It stacks the four headings down the panel. Each sits a quarter of (panel client height
        /// − 20), plus 10, below the one before. With the design height 588, (588 − 20) / 4 + 10 =
        /// 152, so the headings fall at y 20, 172, 324 and 476.
        /// </summary>
        private void TitleLabel()
        {
            l_Type(MainForm.rm.GetString("ST_Language"), l_Language, SoftwareDefined.font_B_20, 45, 20);
            l_Type(MainForm.rm.GetString("U_Date_format"), l_Date, SoftwareDefined.font_B_20, l_Language.Location.X, l_Language.Location.Y + ((p_Display.ClientRectangle.Size.Height - 20) / 4) + 10);
            l_Type(MainForm.rm.GetString("U_Time_format"), l_Time, SoftwareDefined.font_B_20, l_Date.Location.X, l_Date.Location.Y + ((p_Display.ClientRectangle.Size.Height - 20) / 4) + 10);
            l_Type(MainForm.rm.GetString("ST_QC"), l_QC, SoftwareDefined.font_B_20, l_Time.Location.X, l_Time.Location.Y + ((p_Display.ClientRectangle.Size.Height - 20) / 4) + 10);
        }
        /// <summary>
        /// It refreshes only the heading texts from MainForm.rm, so a language change shows in the
        /// new resource set without moving anything.
        /// </summary>
        private void setLabel()
        {
            l_Language.Text = MainForm.rm.GetString("ST_Language");
            l_Date.Text = MainForm.rm.GetString("U_Date_format");
            l_Time.Text = MainForm.rm.GetString("U_Time_format");
            l_QC.Text = MainForm.rm.GetString("ST_QC");
        }

        /// <summary>
        /// It draws three grey separators at a quarter, a half and three quarters of the panel's
        /// client height, each shifted down 10. With height 588 they fall at y 157, 304 and 451.
        /// The right end is the panel's x plus its client width minus a scaled 568.
        /// </summary>
        private void p_Display_Paint(object sender, PaintEventArgs e)
        {
            Pen SFGray = new Pen(SoftwareDefined.color_SFGray, 2);
          
            //Draw Line
            e.Graphics.DrawLine(SFGray, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width-Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 + 10);
            e.Graphics.DrawLine(SFGray, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 * 2 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width-Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 * 2 + 10);
            e.Graphics.DrawLine(SFGray, p_Display.ClientRectangle.Location.X, p_Display.ClientRectangle.Height / 4 * 3 + 10, p_Display.Location.X + p_Display.ClientRectangle.Size.Width-Public_Function.getReSizeLength(568), p_Display.ClientRectangle.Height / 4 * 3 + 10);
            // The pen is created on every paint, so it is disposed right after the lines are
            // drawn.
            SFGray.Dispose();
        }
        private void pb_Ok_Click(object sender, EventArgs e)
        {
            // The values go in the same order as InitArr, which lets the whole snapshot be
            // compared at once and each group by index.
            SaveArr = new string[] { df, tf, ShowQC.ToString(), Language };
            // When nothing changed, no database call is made, no message is shown and load is not
            // run.
            if (InitArr.SequenceEqual(SaveArr)) //若資料相同
            {
                //再怎麼存都一樣，不用存啦 
            }
            else
            {
                // The language is handled first. If it fails, saveFail runs and the date, time and
                // QC changes are not attempted.
                if (InitArr[3] != SaveArr[3])
                {
                    int i = Convert.ToInt32(Language);
                    if (MainForm._DBObj.setLang(i) == true)
                    {
                        // After the database accepts the language, the app's resources, reference
                        // values and layout are reloaded for it.
                        MainForm.Default.setLocalResource(i);
                        MainForm._stReferenceValue = MainForm._DBObj.getReferenceValue(i);
                        MainForm.Default.reloadSize();

                        //2022/03/28 Add User Information for Sl Version
                        if (MainForm.APPLang == "sl")
                        {
                            MainForm._DBObj.UpdateUserProfile_Slovenija(NewPCLink.Properties.Settings.Default.UserNo);
                        }

                    }
                    else
                    {
                        saveFail();
                        return;
                    }
                }
                // Date and time are written together whenever either one changed, so both pending
                // codes are sent even if only one differs.
                if (InitArr[0] != SaveArr[0] || InitArr[1] != SaveArr[1])
                {
                    if (MainForm._DBObj.setDateTime(df, tf) == false)
                    {
                        saveFail();
                        return;
                    }
                }
                if (InitArr[2] != SaveArr[2])
                {
                    // ActiveQC is the only value this method writes into Settings.Default. The
                    // other groups go through the _DBObj calls alone.
                    if (MainForm._DBObj.setQC(ShowQC))
                        NewPCLink.Properties.Settings.Default.ActiveQC = ShowQC;
                    else
                    {
                        saveFail();
                        return;
                    }
                }
                // This is reached only when every changed group was stored.
                Success();
            }
        }

        /// <summary>
        /// It shows the failure message modally and then reloads the stored values, discarding the
        /// pending choices. Groups stored earlier in the same click are not undone.
        /// </summary>
        private void saveFail()
        {            
            G_Tick_MessageBox popup_ok = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Fail"), false, 1, false);
            popup_ok.ShowDialog();
            load();           
        }
        /// <summary>
        /// It shows the success message modally and reloads, so InitArr becomes the new baseline
        /// for the next comparison.
        /// </summary>
        private void Success()
        {            
            G_Tick_MessageBox popup_ok = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false);
            popup_ok.ShowDialog();
            load();
        }

        /// <summary>
        /// 語言項目的排序
        /// </summary>
        /// <param name="sLang">英文代號</param>
        /// <returns>當前將要顯示的綁定值</returns>
        private int getorder(string sLang)
        {
            // It returns the 1-based position the database gives a language code. InitControls
            // uses it for the column, and LangTabControl_init uses it for the page. Each call goes
            // through _DBObj again, and InitControls calls it up to three times per language.
            return MainForm._DBObj.getLangOrder(sLang).LangOrder;
        }

        /// <summary>
        /// It only flips the pending state and its image. The change is stored when OK is clicked.
        /// </summary>
        private void pb_QC_Click(object sender, EventArgs e)
        {
            if (!ShowQC)
            {
                pb_QC.BackgroundImage = global::NewPCLink.Properties.Resources.U_on;
                ShowQC = true;
            }
            else
            {
                pb_QC.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
                ShowQC = false;

            }
        }

        
        #endregion

        /// <summary>
        /// It stores each control's current geometry in its Tag as UI_info, and reloadSize casts
        /// those Tags back. Every child of p_Display and of each tab page therefore needs a Tag set
        /// here before reloadSize runs.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            p_Display.Tag = new UI_info(p_Display);
            pb_Ok.Tag = new UI_info(pb_Ok);
            l_Date.Tag = new UI_info(l_Date);
            l_Language.Tag = new UI_info(l_Language);
            l_Time.Tag = new UI_info(l_Time);
            // Only direct children of the user control are covered here. The panel's and the
            // pages' children are handled by the two loops below.
            foreach (Control c in this.Controls)
            {
                // Pictures are set to stretch so their images follow the size reloadSize gives
                // them.
                if (c is PictureBox) //挑出PictureBox控制項，設定背景picture layout
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                c.Tag = new UI_info(c);
            }
            foreach (Control c in p_Display.Controls)
            {
                if (c is PictureBox) //挑出PictureBox控制項，設定背景picture layout
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                c.Tag = new UI_info(c);
            }

            // The language selectors live on the tab pages, so their geometry is recorded page by
            // page.
            for (int tab = 0; tab < g_TabControl.TabPages.Count; tab++)
            {
                foreach (Control c in g_TabControl.TabPages[tab].Controls)
                {
                    if (c is PictureBox) //挑出PictureBox控制項，設定背景picture layout
                    {
                        ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                        ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    c.Tag = new UI_info(c);
                }
            }
        }

        /// <summary>
        /// It rescales the panel, the OK picture and every selector from the geometry saveUISize
        /// recorded. It then redoes the layouts that depend on state: the time row for the pending
        /// language, the headings, the selected page and the arrows.
        /// </summary>
        internal void reloadSize()
        {
            p_Display.Size = Public_Function.getReSize(((UI_info)p_Display.Tag).getSize());
            pb_Ok.Size = Public_Function.getReSize(((UI_info)pb_Ok.Tag).getSize());

            foreach (Control c in p_Display.Controls)
            {
                UI_info uitemp = (UI_info)c.Tag;
                // A selector first rescales its own contents, and then its position, size and font
                // are set here.
                if (c is ST_Select) //處理裡頭物件
                {
                    ((ST_Select)c).reloadSize();
                }
                c.Location = Public_Function.getReLocation(uitemp.getLocalPoint());
                c.Size = Public_Function.getReSize(uitemp.getSize());
                c.Font = Public_Function.getReFont(uitemp.getFont());
                // ResetText clears any Text set on the control.
                c.ResetText();
            }

            for (int tab = 0; tab < g_TabControl.TabPages.Count; tab++)
            {
                foreach (Control c in g_TabControl.TabPages[tab].Controls)
                {
                    UI_info uitemp = (UI_info)c.Tag;
                    if (c is ST_Select) //處理裡頭物件
                    {
                        ((ST_Select)c).reloadSize();
                    }
                    c.Location = Public_Function.getReLocation(uitemp.getLocalPoint());
                    c.Size = Public_Function.getReSize(uitemp.getSize());
                    c.Font = Public_Function.getReFont(uitemp.getFont());
                    c.ResetText();
                }
            }

            p_Display.Location = Public_Function.getReLocation(((UI_info)p_Display.Tag).getLocalPoint());
            pb_Ok.Location = Public_Function.getReLocation(((UI_info)pb_Ok.Tag).getLocalPoint());
            Console.WriteLine(NewPCLink.Properties.Settings.Default.LangNo);
            // The recorded geometry places both time buttons, so for Spanish, German and French
            // the 12-hour button is hidden again and the 24-hour button moved into its slot.
            if (Language == ((int)LanguageEnum.Spanish).ToString() || Language == ((int)LanguageEnum.German).ToString() || Language == ((int)LanguageEnum.Franch).ToString())
            {
                _TwelveHR.Visible = false;
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X, _TwelveHR.Location.Y);
            }
            else
            {
                _TwelveHR.Visible = true;
                _TwelveHR.Location = new Point(l_Language.Location.X, l_Time.Location.Y + Public_Function.getReSizeLength(40));
                _TwentyFourHR.Location = new Point(_TwelveHR.Location.X + _TwelveHR.Size.Width + Public_Function.getReSizeLength(8), _TwelveHR.Location.Y);
            }
            // The heading texts are set again after the fonts were reset from UI_info.
            setLabel();
            // It brings the page holding the active language into view before the arrow visibility
            // below is decided.
            setTabControl_Select();

            // The arrows are shown or hidden based on the selected page. The previous arrow is
            // hidden on the first page, and the next arrow is hidden on the last.
            if (g_TabControl.SelectedIndex == 0)
            {
                pb_previous.Visible = false;
                pb_next.Visible = true;
            }
            else if (g_TabControl.SelectedIndex == g_TabControl.TabCount - 1)
            {
                pb_previous.Visible = true;
                pb_next.Visible = false;
            }
            else
            {
                pb_previous.Visible = true;
                pb_next.Visible = true;
            }

        }
        /// <summary>
        /// It selects the page that holds the active language selector and lets that selector
        /// redraw its selected look. The break ends only the scan of the current page, and the scan
        /// then goes on to the remaining pages.
        /// </summary>
        private void setTabControl_Select()
        {
            for (int tab = 0; tab < g_TabControl.TabPages.Count; tab++)
            {
                foreach (object c in g_TabControl.TabPages[tab].Controls)
                {
                    if (c is ST_Select)
                    {
                        if (((ST_Select)c)._Active == true)
                        {
                            g_TabControl.SelectedTab = g_TabControl.TabPages[tab];
                            ((ST_Select)c).pb_SelectTable();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// It disposes the designer component container, if there is one, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These are the design-time defaults. InitControls and TitleLabel replace many of these
        /// positions at run time, and saveUISize records the result.
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_Ok = new System.Windows.Forms.PictureBox();
            this.p_Display = new System.Windows.Forms.Panel();
            this.pb_next = new System.Windows.Forms.PictureBox();
            this.l_Language = new System.Windows.Forms.Label();
            this.l_QC = new System.Windows.Forms.Label();
            this.pb_QC = new System.Windows.Forms.PictureBox();
            this.l_Time = new System.Windows.Forms.Label();
            this.l_Date = new System.Windows.Forms.Label();
            this.pb_previous = new System.Windows.Forms.PictureBox();
            this.g_TabControl = new NewPCLink.General.G_TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).BeginInit();
            this.p_Display.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Ok
            // 
            this.pb_Ok.BackgroundImage = global::NewPCLink.Properties.Resources.ST_ok_click;
            this.pb_Ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Ok.Location = new System.Drawing.Point(328, 530);
            this.pb_Ok.Margin = new System.Windows.Forms.Padding(2);
            this.pb_Ok.Name = "pb_Ok";
            this.pb_Ok.Size = new System.Drawing.Size(218, 79);
            this.pb_Ok.TabIndex = 1;
            this.pb_Ok.TabStop = false;
            this.pb_Ok.Click += new System.EventHandler(this.pb_Ok_Click);
            // 
            // p_Display
            // 
            this.p_Display.BackColor = System.Drawing.Color.Transparent;
            this.p_Display.BackgroundImage = global::NewPCLink.Properties.Resources.ST_DisplayPanel;
            this.p_Display.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.p_Display.Controls.Add(this.pb_previous);
            this.p_Display.Controls.Add(this.pb_next);
            this.p_Display.Controls.Add(this.l_Language);
            this.p_Display.Controls.Add(this.g_TabControl);
            this.p_Display.Controls.Add(this.l_QC);
            this.p_Display.Controls.Add(this.pb_QC);
            this.p_Display.Controls.Add(this.l_Time);
            this.p_Display.Controls.Add(this.l_Date);
            this.p_Display.Location = new System.Drawing.Point(24, 21);
            this.p_Display.Margin = new System.Windows.Forms.Padding(2);
            this.p_Display.Name = "p_Display";
            this.p_Display.Size = new System.Drawing.Size(978, 588);
            this.p_Display.TabIndex = 0;
            this.p_Display.Paint += new System.Windows.Forms.PaintEventHandler(this.p_Display_Paint);
            // 
            // pb_next
            // 
            this.pb_next.Location = new System.Drawing.Point(936, 62);
            this.pb_next.Name = "pb_next";
            this.pb_next.Size = new System.Drawing.Size(34, 63);
            this.pb_next.TabIndex = 16;
            this.pb_next.TabStop = false;
            this.pb_next.Click += new System.EventHandler(this.pb_next_Click);
            // 
            // l_Language
            // 
            this.l_Language.AutoSize = true;
            this.l_Language.Location = new System.Drawing.Point(20, 26);
            this.l_Language.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Language.Name = "l_Language";
            this.l_Language.Size = new System.Drawing.Size(33, 12);
            this.l_Language.TabIndex = 9;
            this.l_Language.Text = "label1";
            // 
            // l_QC
            // 
            this.l_QC.AutoSize = true;
            this.l_QC.Location = new System.Drawing.Point(20, 326);
            this.l_QC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_QC.Name = "l_QC";
            this.l_QC.Size = new System.Drawing.Size(30, 12);
            this.l_QC.TabIndex = 14;
            this.l_QC.Text = "l_QC";
            // 
            // pb_QC
            // 
            this.pb_QC.BackgroundImage = global::NewPCLink.Properties.Resources.U_off;
            this.pb_QC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_QC.Location = new System.Drawing.Point(22, 408);
            this.pb_QC.Name = "pb_QC";
            this.pb_QC.Size = new System.Drawing.Size(79, 43);
            this.pb_QC.TabIndex = 13;
            this.pb_QC.TabStop = false;
            this.pb_QC.Click += new System.EventHandler(this.pb_QC_Click);
            // 
            // l_Time
            // 
            this.l_Time.AutoSize = true;
            this.l_Time.Location = new System.Drawing.Point(20, 234);
            this.l_Time.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Time.Name = "l_Time";
            this.l_Time.Size = new System.Drawing.Size(33, 12);
            this.l_Time.TabIndex = 11;
            this.l_Time.Text = "label3";
            // 
            // l_Date
            // 
            this.l_Date.AutoSize = true;
            this.l_Date.Location = new System.Drawing.Point(20, 130);
            this.l_Date.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.l_Date.Name = "l_Date";
            this.l_Date.Size = new System.Drawing.Size(33, 12);
            this.l_Date.TabIndex = 10;
            this.l_Date.Text = "label2";
            // 
            // pb_previous
            // 
            this.pb_previous.Location = new System.Drawing.Point(8, 62);
            this.pb_previous.Name = "pb_previous";
            this.pb_previous.Size = new System.Drawing.Size(34, 63);
            this.pb_previous.TabIndex = 17;
            this.pb_previous.TabStop = false;
            this.pb_previous.Click += new System.EventHandler(this.pb_previous_Click);
            // 
            // g_TabControl
            // 
            this.g_TabControl.Location = new System.Drawing.Point(58, 26);
            this.g_TabControl.Multiline = true;
            this.g_TabControl.Name = "g_TabControl";
            this.g_TabControl.SelectedIndex = 0;
            this.g_TabControl.Size = new System.Drawing.Size(889, 84);
            this.g_TabControl.TabIndex = 15;
            // 
            // ST_Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pb_Ok);
            this.Controls.Add(this.p_Display);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ST_Display";
            this.Size = new System.Drawing.Size(1890, 729);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Ok)).EndInit();
            this.p_Display.ResumeLayout(false);
            this.p_Display.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_QC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_previous)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
