/*
 * Exercises the EBShortcut main window by filling its text boxes and radio button and clicking its
 * buttons. Each test then checks three views of the same shortcuts: the lstSrtList rows, the
 * private shortcuts list of ShortcutData read by field name, and the files under the shortcut
 * folder. AddStartPage and AddCustomConfig are the two ways a shortcut enters the list, and the
 * dialog tests reuse them. Dialogs.Press gives the answer for each message box in turn, and Shown
 * lists their texts in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EBShortcut;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs, through its controls as Program builds it.
    /// </summary>
    public class EBShortcutTests
    {
        /// <summary>
        /// Each shortcut gets its own folder here, and Save writes EBShortcuts.xml here.
        /// </summary>
        const string Folder = "C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\";

        /// <summary>
        /// Leaves the radio buttons untouched. On a fresh window this gives the start-page type, as
        /// the CustomStartPageURL rows show.
        /// </summary>
        internal static void AddStartPage(Form form, string name, string page)
        {
            Ui.Find<TextBox>(form, "txtShortcutName").Text = name;
            Ui.Find<TextBox>(form, "txtShortcutValue").Text = page;
            Ui.Click(form, "cmdAddToList");
        }

        /// <summary>
        /// Checks rdbCustom before filling the fields, so the value box is read as a config file
        /// path and the icon path is used.
        /// </summary>
        internal static void AddCustomConfig(Form form, string name, string config, string icon)
        {
            Ui.Find<RadioButton>(form, "rdbCustom").Checked = true;
            Ui.Find<TextBox>(form, "txtShortcutName").Text = name;
            Ui.Find<TextBox>(form, "txtShortcutValue").Text = config;
            Ui.Find<TextBox>(form, "txtIconPath").Text = icon;
            Ui.Click(form, "cmdAddToList");
        }

        /// <summary>
        /// Returns the row's texts in column order: name, platform, type, value, icon path and icon
        /// file name.
        /// </summary>
        static string[] Row(Form form, int index)
        {
            return Ui.Find<ListView>(form, "lstSrtList").Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        static List<ShortcutData> Records(Form form)
        {
            // The window's private shortcuts field, read by name. It holds the folder-relative
            // paths that Save writes, while a new row keeps what was typed.
            return (List<ShortcutData>)Ui.Field(form, "shortcuts");
        }

        [Fact]
        public void AddToListWithStartPage()
        {
            Ui.Run(scratch =>
            {
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                AddStartPage(form, "Kiosk", "http://intranet/start.html");

                // The row keeps the typed URL and the record has an empty ConfigPath. A folder
                // named after the shortcut is made even though there are no files to put in it.
                Assert.Equal(new[] { "Kiosk", "Android", "CustomStartPageURL", "http://intranet/start.html", "", "" }, Row(form, 0));
                Assert.Equal("http://intranet/start.html", Records(form).Single().StartPage);
                Assert.Equal("", Records(form).Single().ConfigPath);
                Assert.True(Directory.Exists(Folder + "Kiosk"));

                // A blank name or a blank value each show the same required-data message and add
                // nothing, so one row and one record remain.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK"), Dialogs.Press("OK")))
                {
                    AddStartPage(form, "", "http://intranet/other.html");
                    AddStartPage(form, "Other", "");
                    Assert.Equal(new[] { "Please enter required Shortcut data!", "Please enter required Shortcut data!" }, dialogs.Shown);
                }
                Assert.Single(Ui.Find<ListView>(form, "lstSrtList").Items);
                Assert.Single(Records(form));

                // Answering Yes to the same-name prompt replaces Kiosk in place. There is still
                // one row and one record, now holding new.html.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("Yes")))
                {
                    AddStartPage(form, "Kiosk", "http://intranet/new.html");
                    Assert.StartsWith("Shortcut File with the same name already Exists.", dialogs.Shown.Single());
                }
                Assert.Equal(new[] { "Kiosk", "Android", "CustomStartPageURL", "http://intranet/new.html", "", "" }, Row(form, 0));
                Assert.Single(Ui.Find<ListView>(form, "lstSrtList").Items);
                Assert.Equal("http://intranet/new.html", Records(form).Single().StartPage);
            });
        }

        [Fact]
        public void CustomConfigWithIconIsCopiedToTheShortcutFolder()
        {
            Ui.Run(scratch =>
            {
                Directory.CreateDirectory("source");
                File.WriteAllText("source/config.xml", "<Config><StartPage value=\"a.html\"/></Config>");
                File.WriteAllText("source/logo.png", "icon bytes");
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    // A missing config file shows an Error: message and leaves both the list and
                    // the records empty.
                    AddCustomConfig(form, "Missing", "source/missing.xml", "");
                    Assert.StartsWith("Error: ", dialogs.Shown.Single());
                }
                Assert.Empty(Ui.Find<ListView>(form, "lstSrtList").Items);
                Assert.Empty(Records(form));

                AddCustomConfig(form, "Stock", "source/config.xml", "source/logo.png");

                // The row shows the source paths as typed plus the icon's file name. The record
                // points into the shortcut folder, where the config is stored as Config.xml and
                // the icon keeps its name.
                Assert.Equal(new[] { "Stock", "Android", "CustomConfig", "source/config.xml", "source/logo.png", "logo.png" }, Row(form, 0));
                Assert.Equal("EnterpriseBrowserShortcutFiles/Stock/Config.xml", Records(form).Single().ConfigPath);
                Assert.Equal("EnterpriseBrowserShortcutFiles/Stock/logo.png", Records(form).Single().IconPath);
                Assert.Equal(File.ReadAllText("source/config.xml"), File.ReadAllText(Folder + "Stock\\Config.xml"));
                Assert.Equal("icon bytes", File.ReadAllText(Folder + "Stock\\logo.png"));
            });
        }
            [Fact]
        public void SaveShortcutsWritesOneShortcutPerRecord()
        {
            Ui.Run(scratch =>
            {
                File.WriteAllText("config.xml", "<Config/>");
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    // Saving with no shortcuts only warns, and no EBShortcuts.xml is written.
                    Ui.Click(form, "cmdSave");
                    Assert.Equal("No new Shortcuts created!\nPlease specify new shortcuts to be created prior to generating the xml.", dialogs.Shown.Single());
                }
                Assert.False(File.Exists(Folder + "EBShortcuts.xml"));

                AddStartPage(form, "Kiosk", "http://intranet/start.html");
                AddCustomConfig(form, "Stock", "config.xml", "");
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    Ui.Click(form, "cmdSave");
                    Assert.Equal("Shortcust Saved Successfully!.", dialogs.Shown.Single());
                }

                XElement[] saved = XDocument.Load(Folder + "EBShortcuts.xml").Root.Elements("Shortcut").ToArray();
                // IDs count from 0 in list order. A start-page shortcut saves an empty ConfigPath,
                // and a config shortcut saves an empty StartPage.
                Assert.Equal(new[] { "0", "1" }, saved.Select(s => (string)s.Attribute("ID")));
                Assert.Equal(new[] { "Kiosk", "Stock" }, saved.Select(s => (string)s.Element("Name")));
                Assert.Equal(new[] { "", "EnterpriseBrowserShortcutFiles/Stock/Config.xml" }, saved.Select(s => (string)s.Element("ConfigPath")));
                Assert.Equal(new[] { "http://intranet/start.html", "" }, saved.Select(s => (string)s.Element("StartPage")));
            });
        }

        [Fact]
        public void NextStartReloadsSavedShortcuts()
        {
            Ui.Run(scratch =>
            {
                File.WriteAllText("config.xml", "<Config/>");
                File.WriteAllText("logo.png", "icon bytes");
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                AddStartPage(form, "Kiosk", "http://intranet/start.html");
                AddCustomConfig(form, "Stock", "config.xml", "logo.png");
                using (new Dialogs(Dialogs.Press("OK")))
                    Ui.Click(form, "cmdSave");
                // Starting again with EBShortcuts.xml in place brings up the saved-data prompt,
                // and Yes reloads the list.
                form.Close();

                using (Dialogs dialogs = new Dialogs(Dialogs.Press("Yes")))
                {
                    form = Ui.StartShortcutWindow();
                    Assert.StartsWith("Previously Saved Shortcut Data Found.", dialogs.Shown.Single());
                }
                Assert.Equal(new[] { "Kiosk", "Android", "CustomStartPageURL", "http://intranet/start.html", "", "" }, Row(form, 0));
                // Reloaded rows show the stored folder-relative paths, not the source paths typed
                // before, which the row in the custom-config test kept.
                Assert.Equal(new[] { "Stock", "Android", "CustomConfig", "EnterpriseBrowserShortcutFiles/Stock/Config.xml", "EnterpriseBrowserShortcutFiles/Stock/logo.png", "logo.png" }, Row(form, 1));
                Assert.Equal(2, Records(form).Count);
            });
        }

        [Fact]
        public void RemoveSelectedShortcutDropsRowRecordAndFolder()
        {
            Ui.Run(scratch =>
            {
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                AddStartPage(form, "Kiosk", "http://intranet/start.html");
                AddStartPage(form, "Stock", "http://intranet/stock.html");
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    // Remove with nothing selected only warns, and nothing is removed.
                    Ui.Click(form, "cmdRemove");
                    Assert.Equal("Please select one or more shortcuts from the list!", dialogs.Shown.Single());
                }

                // Selecting Kiosk and confirming removes its row, its record and its folder, while
                // Stock's folder stays.
                Ui.Find<ListView>(form, "lstSrtList").Items[0].Selected = true;
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("Yes")))
                {
                    Ui.Click(form, "cmdRemove");
                    Assert.Equal("Delete selected Shortcuts?", dialogs.Shown.Single());
                }
                Assert.Equal("Stock", Row(form, 0)[0]);
                Assert.Single(Ui.Find<ListView>(form, "lstSrtList").Items);
                Assert.Equal("Stock", Records(form).Single().Name);
                Assert.False(Directory.Exists(Folder + "Kiosk"));
                Assert.True(Directory.Exists(Folder + "Stock"));
            });
        }
    }
}
