namespace GARTATEC.Config
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using DatabaseInterface;

    using DevComponents;
    using DevComponents.DotNetBar;

    using GARTATEC.Database;
    using UTILS.Logging;
    using GARTATEC.View;

    using BusinessObject;
    using static GARTATEC.LocalizationManager;

    /// <summary>
    /// The only member, Default, is 1 rather than 0, so a zero value matches no member.
    /// </summary>
    internal enum ConfigurationId
    {
        Default = 1
    }

    public interface IGartatecConfig
    {
        eStyle Schema { get; }

        Color SchemaColorTint { get; }

        Uri HomepageUri { get; }

        Uri AdvertisingUri { get; }

        Uri GartatecUpdateUri { get; }

        string WindowsTitle { get; }

        Icon Symbol { get; }

        Image Logo { get; }

        string Copyright { get; }

        /// <summary>
        /// Pipettor and library panels each have two background colours and separate active and
        /// inactive border colours, while grey has a single border colour.
        /// </summary>
        Color PipettorBackColor1 { get; }

        Color PipettorBackColor2 { get; }

        Color PipettorBorderColorActiv { get; }

        Color PipettorBorderColorInactiv { get; }

        Color LibraryBackColor1 { get; }

        Color LibraryBackColor2 { get; }

        Color LibraryBorderColorActiv { get; }

        Color LibraryBorderColorInactiv { get; }

        Color GreyBackColor1 { get; }

        Color GreyBackColor2 { get; }

        Color GreyBorderColor { get; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        Languages Language { get; set; }

        /// <summary>
        /// Despite its Get prefix, this is a read-only property that returns a byte array.
        /// </summary>
        byte[] GetDefaultLanguageFileFromDb { get; }

        /// <summary>
        /// It has both a getter and a setter, so callers can replace the whole list.
        /// </summary>
        List<string> SerialPortBlackList { get; set; }

        bool ServiceFunctionsVisible { get; set; }
    }
}
