/*
 * A bordered 160×46 control that shows one caption in two states: blue with white text when
 * active, white with black text when not. The three public constructors turn an enum value into a
 * caption and share the private one. That constructor sends clicks on both the control and its
 * docked label to one handler, so a click anywhere counts. A click only ever activates this
 * button. reloadSize relies on the UI_info stored in the label's Tag during construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;

namespace NewPCLink.Setting
{
    /// <summary>
    /// A selector button of the Display page: a language, a date order or a time format. A click
    /// activates it and raises TabChange(true); the page clears the other buttons of its group.
    /// </summary>
    public class ST_Select : UserControl
    {
        public enum LanguageEnum
        {
            /// <summary>
            /// The numbers are set explicitly from 1 to 10; the caption for any value without its
            /// own case is "English".
            /// </summary>
            English = 1, Spanish = 2, Swedish = 3, German = 4, Finnish = 5, Franch = 6, Slovenija = 7, Romania = 8, Nederlands = 9, Turkish = 10
        }
        public enum DateEnum { MDY, YMD }
        public enum TimeEnum { TwelveHR, TwentyFourHR }

        public delegate void TabChangeHandler(bool isActive);
        public event TabChangeHandler TabChange;

        public bool _Active;

        private static readonly Color color_Active = Color.FromArgb(33, 150, 243);
        private readonly Label l_Caption = new Label();

        public ST_Select(LanguageEnum language, bool active) : this(languageName(language), active) { }

        /// <summary>
        /// Any DateEnum value other than MDY shows "YYYY/MM/DD".
        /// </summary>
        public ST_Select(DateEnum date, bool active) : this(date == DateEnum.MDY ? "MM/DD/YYYY" : "YYYY/MM/DD", active) { }

        public ST_Select(TimeEnum time, bool active) : this(time == TimeEnum.TwelveHR ? "12H" : "24H", active) { }

        private ST_Select(string caption, bool active)
        {
            l_Caption.Text = caption;
            // The label fills the whole control, so it receives most clicks; that is why it gets
            // the same handler as the control.
            l_Caption.Dock = DockStyle.Fill;
            l_Caption.TextAlign = ContentAlignment.MiddleCenter;
            l_Caption.Font = new Font("Arial", 14F, FontStyle.Bold);
            // reloadSize reads this UI_info back and casts it, so the label's Tag must keep it.
            l_Caption.Tag = new UI_info(l_Caption);
            l_Caption.Click += select_Click;
            Click += select_Click;
            Controls.Add(l_Caption);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(160, 46);
            _Active = active;
            showState();
        }

        /// <summary>Each language is named in its own language.</summary>
        private static string languageName(LanguageEnum language)
        {
            switch (language)
            {
                case LanguageEnum.Spanish: return "Español";
                case LanguageEnum.Swedish: return "Svenska";
                case LanguageEnum.German: return "Deutsch";
                case LanguageEnum.Finnish: return "Suomi";
                case LanguageEnum.Franch: return "Français";
                case LanguageEnum.Slovenija: return "Slovenščina";
                case LanguageEnum.Romania: return "Română";
                case LanguageEnum.Nederlands: return "Nederlands";
                case LanguageEnum.Turkish: return "Türkçe";
                // Covers English and any value outside the enum, such as (LanguageEnum)0.
                default: return "English";
            }
        }

        private void select_Click(object sender, EventArgs e)
        {
            SetActivate();
            // The handler always passes true; a button never reports its own deactivation.
            if (TabChange != null)
                TabChange(true);
        }

        public void SetActivate()
        {
            _Active = true;
            showState();
        }

        public void SetUnActivate()
        {
            _Active = false;
            showState();
        }

        private void showState()
        {
            // Active colour is RGB 33,150,243; inactive uses SoftwareDefined.color_white as the
            // background.
            BackColor = _Active ? color_Active : SoftwareDefined.color_white;
            l_Caption.ForeColor = _Active ? SoftwareDefined.color_white : Color.Black;
        }

        /// <summary>Shows this button as the selected one of its page.</summary>
        public void pb_SelectTable()
        {
            // Does not change _Active; it only repaints the current state and raises the control
            // above its siblings.
            showState();
            BringToFront();
        }

        /// <summary>Rescales the caption's font; the page rescales the button itself.</summary>
        public void reloadSize()
        {
            l_Caption.Font = Public_Function.getReFont(((UI_info)l_Caption.Tag).getFont());
        }
    }
}
