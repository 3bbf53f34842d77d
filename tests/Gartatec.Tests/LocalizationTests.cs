using System;
using System.IO;
using GARTATEC;
using GARTATEC.Database;
using GARTATEC.View.MainView;
using LANGUAGE;
using Xunit;

namespace Gartatec.Tests
{
    public class LocalizationTests
    {
        // The program's texts come from the language file in the default database; switching the
        // language gives the other language's texts and makes the open main window apply them.
        [Fact]
        public void SwitchingTheLanguageChangesTheTextsOfTheOpenViews()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "DefaultDatabase.db3"), file);
            var controller = new ApplicationController(new GartatecDatabaseManager(file));
            try
            {
                MainViewModel main = controller.MainViewModel;
                LocalizationManager texts = main.LanguageManager;
                Assert.Equal("Settings", main.MenuSettingsCommand.Text);
                int raised = 0;
                texts.LanguageChanged += (sender, e) => raised++;

                texts.Language = LocalizationManager.Languages.German;

                Assert.Equal(1, raised);
                Assert.Equal("Einstellungen", texts[TEXT.TEXT_Settings]);
                Assert.Equal("Einstellungen", main.MenuSettingsCommand.Text);
            }
            finally
            {
                controller.Dispose();
                controller.DatabaseManager.Dispose();
                File.Delete(file);
            }
        }
    }
}
