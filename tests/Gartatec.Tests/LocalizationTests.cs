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
            ProgramUiThread.Start();
            // The database is made from the default one beside it.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "GartatecDatabase.db3");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "DefaultDatabase.db3"), Path.Combine(folder, "DefaultDatabase.db3"));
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
                Directory.Delete(folder, true);
            }
        }
    }
}
