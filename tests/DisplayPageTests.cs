/*
 * Drives the Display settings page through a real MainForm, on a new database and reset settings.
 * It checks what the page shows and what it writes to the UserProfile row and the application
 * settings. Start builds and shows the form and pumps messages once, so the page's loading code
 * runs before any assertion. Private controls are reached by reflection, and clicks are raised by
 * invoking Control.OnClick. The modal message that OK opens is answered from Application.Idle, and
 * Sql opens its own unpooled connection to read the file or change it directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using NewPCLink;
using NewPCLink.General;
using NewPCLink.Setting;
using Xunit;
using Settings = NewPCLink.Properties.Settings;

/// <summary>The Display page through MainForm as Program creates it, on a fresh database.</summary>
public class DisplayPageTests : IDisposable
{
    MainForm form;
    ST_Display page;

    public DisplayPageTests()
    {
        // With the file gone, the next DataBase rebuilds it from the script; Reset restores the
        // setting defaults so earlier tests cannot leak values.
        File.Delete(DataBase.DBFile);
        Settings.Default.Reset();
    }

    public void Dispose()
    {
        // Every test calls Start, so form is set by the time this runs.
        form.Dispose();
    }

    void Start()
    {
        form = new MainForm();
        form.Show();
        // Processes pending messages so the form's load and first layout have run.
        Application.DoEvents();
        page = form.Controls.OfType<ST_Display>().Single();
    }

    static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static void Click(Control control)
    {
        // OnClick is protected, so it is invoked by reflection; this raises Click as a user click
        // would, whatever the control's position on screen.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    void Pick(params string[] selectors)
    {
        foreach (string name in selectors)
            Click(Field<Control>(page, name));
    }

    /// <summary>Presses OK; gives the text of the message it showed (closed with its OK button), or null.</summary>
    string PressOk()
    {
        string shown = null;
        // The message box is modal, so the click on OK blocks; the box's loop raises
        // Application.Idle, and this handler records the labels and presses the accept button so
        // the click can return. If no box opens, shown stays null.
        EventHandler answer = (s, e) =>
        {
            foreach (G_Tick_MessageBox box in Application.OpenForms.OfType<G_Tick_MessageBox>().ToList())
            {
                shown = string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text));
                ((Button)box.AcceptButton).PerformClick();
            }
        };
        Application.Idle += answer;
        try { Click(Field<PictureBox>(page, "pb_Ok")); }
        finally { Application.Idle -= answer; }
        return shown;
    }

    static string Sql(string query)
    {
        using (var conn = new SqliteConnection("Data Source=" + DataBase.DBFile + ";Pooling=False"))
        {
            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = query;
            // For DELETE and CREATE statements ExecuteScalar gives null, which Convert.ToString
            // turns into an empty string that callers ignore.
            return Convert.ToString(cmd.ExecuteScalar());
        }
    }

    string Label(string name) { return Field<Label>(page, name).Text; }
    bool Active(string name) { return Field<ST_Select>(page, name)._Active; }

    [Fact]
    public void StartsOnDisplayPageInStoredLanguageWithTwoPagesOfFive()
    {
        Settings.Default.LangNo = (int)ST_Display.LanguageEnum.Finnish;
        Start();
        G_TabControl tabs = Field<G_TabControl>(page, "g_TabControl");
        // Ten languages are split five per tab; Finnish is on the second tab, so the page opens on
        // it.
        Assert.Equal(new[] { 5, 5 }, tabs.TabPages.Cast<TabPage>().Select(p => p.Controls.OfType<ST_Select>().Count()));
        Assert.Equal(1, tabs.SelectedIndex);
        Assert.True(Active("_Finnish"));
        Assert.Equal("Kieli", Label("l_Language"));
    }

    [Fact]
    public void SevenLanguagesPutTheLastTwoOnASecondPage()
    {
        new DataBase();
        // Removing three languages leaves seven, five on the first tab and two on the second,
        // whose captions are sorted here before comparing.
        Sql("DELETE FROM ReferenceValue WHERE LangNo IN (8, 9, 10)");
        Sql("DELETE FROM Language WHERE LangCode IN ('ro', 'nl', 'tr')");
        Settings.Default.LangNo = (int)ST_Display.LanguageEnum.Swedish;
        Start();
        G_TabControl tabs = Field<G_TabControl>(page, "g_TabControl");
        Assert.Equal(new[] { "Suomi", "Svenska" }, tabs.TabPages[1].Controls.OfType<ST_Select>().Select(b => b.Controls[0].Text).OrderBy(t => t));
        Assert.Equal(1, tabs.SelectedIndex);
        Assert.True(Active("_Swedish"));
    }

    [Fact]
    public void ShowsStoredSettings()
    {
        // A stored DateFormat of "1" selects _DMY and a TimeFormat of "1" selects _TwelveHR; with
        // LangNo at its default, _English is active.
        Settings.Default.DateFormat = "1";
        Settings.Default.TimeFormat = "1";
        Settings.Default.ActiveQC = true;
        Start();
        Assert.Equal(new[] { false, true, true, false, true }, new[] { "_MDY", "_DMY", "_TwelveHR", "_TwentyFourHR", "_English" }.Select(Active));
        Assert.True(Field<bool>(page, "ShowQC"));
        Assert.True(Field<ST_Select>(page, "_TwelveHR").Visible);
    }

    [Theory]
    [InlineData(ST_Display.LanguageEnum.Spanish)]
    [InlineData(ST_Display.LanguageEnum.German)]
    [InlineData(ST_Display.LanguageEnum.Franch)]
    public void TwelveHourIsHiddenForSpanishGermanAndFrench(ST_Display.LanguageEnum language)
    {
        Settings.Default.LangNo = (int)language;
        Start();
        // For these languages the 12-hour button is hidden and 24-hour is the active one.
        Assert.False(Field<ST_Select>(page, "_TwelveHR").Visible);
        Assert.True(Active("_TwentyFourHR"));
    }

    [Fact]
    public void PickedLanguageIsSavedAndSwitchesLabelsAndReferenceValues()
    {
        Start();
        Pick("_Slovenija");
        Assert.Equal("Uspešno shranjeno.", PressOk());
        // UserNo 1 is the profile the default settings point at.
        Assert.Equal("7", Sql("SELECT LangNo FROM UserProfile WHERE UserNo = 1"));
        Assert.Equal(7, Settings.Default.LangNo);
        Assert.Equal("Jezik", Label("l_Language"));
        Assert.Equal("mmol/L", MainForm._stReferenceValue.GlucoseUnit);
        // Choosing Slovenian stores 0 in both WeightUnit and HeightUnit, whereas choosing Spanish
        // leaves the stored "1 1".
        Assert.Equal("0 0", Sql("SELECT WeightUnit || ' ' || HeightUnit FROM UserProfile WHERE UserNo = 1"));
    }

    [Fact]
    public void SpanishForcesTwentyFourHourTime()
    {
        Settings.Default.TimeFormat = "1";
        Start();
        Pick("_Spanish");
        Assert.Equal("Guardado correctamente.", PressOk());
        // Although the stored TimeFormat was 1, choosing Spanish saves 0 both in the row and in
        // the settings.
        Assert.Equal("2 0", Sql("SELECT LangNo || ' ' || TimeFormat FROM UserProfile WHERE UserNo = 1"));
        Assert.Equal("0", Settings.Default.TimeFormat);
        Assert.Equal("1 1", Sql("SELECT WeightUnit || ' ' || HeightUnit FROM UserProfile WHERE UserNo = 1"));
    }

    [Fact]
    public void PickedDateOrderAndTimeFormatAreSaved()
    {
        Start();
        Pick("_DMY", "_TwelveHR");
        Assert.Equal("Saved successfully.", PressOk());
        Assert.Equal("1 1", Sql("SELECT DateFormat || ' ' || TimeFormat FROM UserProfile WHERE UserNo = 1"));
        Assert.Equal("1 1", Settings.Default.DateFormat + " " + Settings.Default.TimeFormat);
    }

    [Fact]
    public void ToggledQCIsSaved()
    {
        Start();
        Pick("pb_QC");
        Assert.Equal("Saved successfully.", PressOk());
        Assert.Equal("1", Sql("SELECT ActiveQC FROM UserProfile WHERE UserNo = 1"));
        Assert.True(Settings.Default.ActiveQC);
    }

    [Fact]
    public void OkWithNothingChangedWritesNothing()
    {
        Start();
        // The file's write time must not change when the already-active selectors are clicked and
        // OK shows no message.
        DateTime written = File.GetLastWriteTimeUtc(DataBase.DBFile);
        Pick("_English", "_MDY");
        Assert.Null(PressOk());
        Assert.Equal(written, File.GetLastWriteTimeUtc(DataBase.DBFile));
    }

    [Fact]
    public void FailedWriteShowsFailAndRestoresStoredValuesKeepingEarlierGroups()
    {
        Start();
        // The trigger aborts any UPDATE of DateFormat, so that write fails. The language, saved
        // before it, stays at 2, while DateFormat and the date selectors return to their stored
        // values.
        Sql("CREATE TRIGGER ReadOnlyDate BEFORE UPDATE OF DateFormat ON UserProfile BEGIN SELECT RAISE(ABORT, 'read-only'); END");
        Pick("_Spanish", "_DMY");
        Assert.Equal("Error al guardar.", PressOk());
        Assert.Equal("2 0", Sql("SELECT LangNo || ' ' || DateFormat FROM UserProfile WHERE UserNo = 1"));
        Assert.Equal("0", Settings.Default.DateFormat);
        Assert.True(Active("_MDY"));
        Assert.False(Active("_DMY"));
    }

    [Fact]
    public void ArrowsPageThroughLanguagesAndHideAtTheEnds()
    {
        Start();
        G_TabControl tabs = Field<G_TabControl>(page, "g_TabControl");
        PictureBox next = Field<PictureBox>(page, "pb_next"), previous = Field<PictureBox>(page, "pb_previous");
        // The first tab hides the previous arrow and the last tab hides the next arrow.
        Assert.Equal(new[] { false, true }, new[] { previous.Visible, next.Visible });
        Click(next);
        Assert.Equal(1, tabs.SelectedIndex);
        Assert.Equal(new[] { true, false }, new[] { previous.Visible, next.Visible });
        Click(previous);
        Assert.Equal(0, tabs.SelectedIndex);
        Assert.Equal(new[] { false, true }, new[] { previous.Visible, next.Visible });
    }

    [Fact]
    public void SavedValuesShowAfterCloseAndStartAgain()
    {
        Start();
        Pick("_Nederlands", "_DMY");
        PressOk();
        form.Close();
        // Reload rereads the saved settings, so the second Start sees what the first session
        // stored.
        Settings.Default.Reload();
        Start();
        Assert.True(Active("_Nederlands"));
        Assert.True(Active("_DMY"));
        Assert.Equal("Taal", Label("l_Language"));
    }

    [Fact]
    public void ResizingTheWindowRescalesThePage()
    {
        Start();
        Panel panel = Field<Panel>(page, "p_Display");
        // The panel starts 978 pixels wide and is 489 wide once the client area is 945×729.
        Assert.Equal(978, panel.Width);
        form.ClientSize = new System.Drawing.Size(945, 729);
        Application.DoEvents();
        Assert.Equal(489, panel.Width);
    }
}
