using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GARTATEC.Config;
using GARTATEC.Database;
using LANGUAGE;

namespace GARTATEC
{
    /// <summary>
    /// Gives the interface texts. The texts come from the language file kept in the database (one
    /// line per <see cref="TEXT"/> key: the number, then the English text, separated by a tab; "#"
    /// lines are comments and "\n" in a text is a line break). Only English can be chosen in the
    /// settings, so the English text is given whatever language is stored.
    /// </summary>
    public class LocalizationManager
    {
        /// <summary>
        /// The interface languages; the values are the language ids stored per user, where 0 means
        /// none (English).
        /// </summary>
        public enum Languages
        {
            English = 1,
            German,
            French,
            Italian,
            Spanish
        }

        /// <summary>
        /// Texts of the settings view, named by their place there; the values are <see cref="TEXT"/> keys.
        /// </summary>
        public enum Kind
        {
            COMPortGroupBoxText = (int)TEXT.TEXT_AvailableCommunicationPorts,
            LanguageGroupBoxText = (int)TEXT.TEXT_InterfaceLanguage,
            RefreshSettingsCommand = (int)TEXT.TEXT_Refresh
        }

        private readonly Dictionary<int, string[]> _texts = new Dictionary<int, string[]>();
        private Languages _language;

        /// <summary>
        /// Reads the language file from the configuration and starts in the configured language.
        /// </summary>
        public LocalizationManager(IGartatecConfig configuration, IGartatecDatabaseManager databaseManager)
        {
            using (var reader = new StreamReader(new MemoryStream(configuration.GetDefaultLanguageFileFromDb), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.StartsWith("#"))
                        continue;

                    string[] fields = line.Replace("\\n", Environment.NewLine).Split('\t');
                    _texts[int.Parse(fields[0])] = fields;
                }
            }

            _language = configuration.Language;
        }

        /// <summary>
        /// Raised when <see cref="Language"/> changes, so that every open view applies its texts again.
        /// </summary>
        public event EventHandler LanguageChanged;

        public Languages Language
        {
            get { return _language; }
            set
            {
                if (_language == value)
                    return;

                _language = value;
                LanguageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The English text with the given key number, whatever the current language; an empty
        /// string for a number that the language file does not hold.
        /// </summary>
        public string this[int id]
        {
            get
            {
                string[] fields;
                if (!_texts.TryGetValue(id, out fields))
                    return string.Empty;

                return fields[1];
            }
        }

        public string this[TEXT id] => this[(int)id];
    }
}
