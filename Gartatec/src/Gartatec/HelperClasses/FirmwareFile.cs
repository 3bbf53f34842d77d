/*
 * Loads a firmware package: a zip archive with the extension "vdl" that contains Firmware.xml,
 * which names the version, the device type and the ROM image files. The constructor does all the
 * work. It checks the extension, extracts the archive into a temporary folder for this instance,
 * reads the XML and fills the properties. Archive and path problems are recorded in State instead
 * of being thrown, so callers must check for NoError before they use the ROM paths. Invalid XML,
 * version or type text still throws out of the constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BusinessObject;
using BusinessObject.HelperClasses;
using Ionic.Zip;
using UTILS.Logging;

namespace GARTATEC.HelperClasses
{
    public class FirmwareFile
    {
        public const string FirmwareFileExtension = "vdl";

        public static FirmwareFile SelectAndExtractFile()
        {
            // The dialog starts in FirmwarePath, lists only "*.vdl" files and requires an existing
            // file. Cancelling returns null, not an instance.
            var dialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Filter = string.Format("Firmware files (*.{0})|*.{0}",
                                       FirmwareFileExtension),
                InitialDirectory = ApplicationController.FirmwarePath,
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Logger.Instance().Write(LogLevel.Debug, "Selected firmware file: " + dialog.FileName);
                return new FirmwareFile(dialog.FileName);
            }

            return null;
        }

        public static FirmwareFile ExtractFile(string filename)
        {
            return new FirmwareFile(filename);
        }

        public FirmwareFile(string filename = "")
        {
            FullFilename = filename;

            // The extension test ignores case, so "FW.VDL" is accepted. An empty or null name sets
            // NoFirmwareFile without touching the disk.
            if(String.IsNullOrEmpty(filename) || filename.EndsWith(FirmwareFileExtension, true, null) == false)
            {
                Logger.Instance().Write(LogLevel.Warning, "No firmwarefile: " + filename);
                State = ErrorStatus.NoFirmwareFile;
                return;
            }

            Extract(filename);
        }

        private void Extract(string filename)
        {
            ZipFile archvie;
            try
            {
                // Any exception while opening the archive means the file is not a usable package,
                // so the method sets NoFirmwareFile.
                archvie = ZipFile.Read(filename);
            }
            catch (Exception)
            {
                State = ErrorStatus.NoFirmwareFile;
                return;
            }

            // The folder name uses this object's hash code, so separate instances normally extract
            // into separate folders. This code does not delete the folder afterwards.
            string tmpDirectory = Path.Combine(ApplicationController.TemporaryPath,
                                               string.Format("Firmware_{0}", GetHashCode()));
            if (Directory.Exists(tmpDirectory) == false)
            {
                Directory.CreateDirectory(tmpDirectory);
            }
            
            // Temporary files that the zip library writes during Save go into the same folder.
            archvie.TempFileFolder = tmpDirectory;
            // Every entry name is checked before anything is extracted. A single entry that
            // resolves outside the folder, such as "../x", marks the package as corrupt, and
            // nothing is written.
            foreach (ZipEntry entry in archvie)
            {
                if (IsInsideDirectory(tmpDirectory, entry.FileName) == false)
                {
                    State = ErrorStatus.FirmwareCorrupt;
                    return;
                }
            }
            archvie.ExtractAll(tmpDirectory, ExtractExistingFileAction.OverwriteSilently);
            archvie.Save();
            
            string xmlFile = Path.Combine(tmpDirectory, "Firmware.xml");
            if (File.Exists(xmlFile) == false)
            {
                State = ErrorStatus.NoFirmwareFile;
                return;
            }

            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities named in the XML are not fetched.
            document.XmlResolver = null;
            document.Load(xmlFile);
            XmlNode firmware = null;
            // Only top-level nodes are searched, and the name must be exactly "Firmware", matched
            // case-sensitively.
            foreach (XmlNode node in document.ChildNodes)
            {
                if (node.Name.Equals("Firmware"))
                {
                    firmware = node;
                    break;
                }
            }

            if (firmware == null)
            {
                State = ErrorStatus.FirmwareCorrupt;
                return;
            }

            // Unknown elements are ignored, and a repeated element overwrites the earlier value. A
            // missing ROM element leaves its property null but still ends in NoError.
            foreach (XmlNode node in firmware.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Version":
                        // Version throws on text such as "1.x"; that exception leaves the
                        // constructor.
                        FirmwareVersion = new Version(node.InnerText);
                        break;

                    case "Type":
                        ExtractFirmwareFileType(Int32.Parse(node.InnerText));
                        break;

                    case "InternalRom":
                        // The ROM path from the XML gets the same containment check as the archive
                        // entries, and then the file must exist after extraction. Either failure
                        // marks the package as corrupt and stops parsing.
                        if (IsInsideDirectory(tmpDirectory, node.InnerText) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }
                        string internalRomFile = Path.Combine(tmpDirectory, node.InnerText);
                        if (File.Exists(internalRomFile) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }

                        InternalRomFileName = internalRomFile;
                        break;

                    case "ExternalRom":
                        if (IsInsideDirectory(tmpDirectory, node.InnerXml) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }
                        string externalRomFile = Path.Combine(tmpDirectory, node.InnerXml);
                        if (File.Exists(externalRomFile) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }

                        ExternalRomFileName = externalRomFile;
                        break;
                    case "BaseUnitRom":
                        if (IsInsideDirectory(tmpDirectory, node.InnerXml) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }
                        string baseUnitRomFile = Path.Combine(tmpDirectory, node.InnerXml);
                        if (File.Exists(baseUnitRomFile) == false)
                        {
                            State = ErrorStatus.FirmwareCorrupt;
                            return;
                        }

                        BaseUnitRomFileName = baseUnitRomFile;
                        break;
                }
            }

            // NoError is set only after every child element has been processed without an early
            // return.
            State = ErrorStatus.NoError;
            Logger.Instance().Write(LogLevel.Info, "Sucessfully loaded Firmwarefile: " + ToString());
        }

        /// <summary>
        /// Resolves both paths to full form and appends exactly one separator to the base. Without
        /// that separator, a sibling folder would pass: for the base "C:\t\Firmware_1", the path
        /// "..\Firmware_12\a" resolves to "C:\t\Firmware_12\a", which does not start with
        /// "C:\t\Firmware_1\", so the method returns false. A rooted relative path replaces the
        /// base in Path.Combine and fails the same way. Invalid characters throw, and the method
        /// returns false.
        /// </summary>
        private static bool IsInsideDirectory(string directory, string relativePath)
        {
            try
            {
                string basePath = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                                  + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(Path.Combine(directory, relativePath));
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ExtractFirmwareFileType(int type)
        {
            // Maps the package's type code to a device id. The base-unit codes share their id with
            // the matching control unit and only set IsBaseUnit. An unknown code leaves FirmwareId
            // unchanged, which is 0 on a new instance.
            IsBaseUnit = false;
            switch (type)
            {
                case (int)FirmwareFileIdTyp.Pipette:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.Pipette;
                    break;
                case (int)FirmwareFileIdTyp.V96_CU:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.V96;
                    break;
                case (int)FirmwareFileIdTyp.V96_BU:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.V96;
                    IsBaseUnit = true;
                    break;
                case (int)FirmwareFileIdTyp.PipetteII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.PipetteII;
                    break;
                case (int)FirmwareFileIdTyp.V96_CUII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.V96II;
                    break;
                case (int)FirmwareFileIdTyp.V96_BUII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.V96II;
                    IsBaseUnit = true;
                    break;
                case (int)FirmwareFileIdTyp.Assist:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.Assist;
                    break;
                case (int)FirmwareFileIdTyp.VoyagerII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.VoyagerII;
                    break;
                case (int)FirmwareFileIdTyp.AssistPlus:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.AssistPlus;
                    break;
                case (int)FirmwareFileIdTyp.PipetteIII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.PipetteIII;
                    break;
                case (int)FirmwareFileIdTyp.VoyagerIII:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.VoyagerIII;
                    break;
                case (int)FirmwareFileIdTyp.Mini96:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.Mini96;
                    break;
                case (int)FirmwareFileIdTyp.SingleChannel:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.SingleChannel;
                    break;
                case (int)FirmwareFileIdTyp.Intramag:
                    FirmwareId = (int)GetInfoFirmwareIdTyp.Intramag;
                    break;
            }
        }

        #region Types

        public enum ErrorStatus
        {
            NoError = 0,
            UserAbort = 1,
            NoFirmwareFile = 2,
            FirmwareCorrupt = 3,
        }
        #endregion

        #region Properties

        public ErrorStatus State { get; private set; }
        public string InternalRomFileName { get; private set; }
        public string ExternalRomFileName { get; private set; }
        public string BaseUnitRomFileName { get; private set; }
        public Version FirmwareVersion { get; private set; }
        public string FullFilename { get; private set; }

        public bool IsBaseUnit { get; private set; }

        public int FirmwareId { get; private set; }

        /// <summary>
        /// Derived from FirmwareId on every read, so it follows whatever Type element was parsed.
        /// </summary>
        public int Generation
        {
            get
            {
                return PipetteTypeConverter.GetGeneration(FirmwareId);
            }
        }

        public PipetteId PipetteId
        {
            get
            {
                return PipetteTypeConverter.GetPipetteType(FirmwareId);
            }
        }
        #endregion

        public override string ToString()
        {
            // Shows only the file-name part of FullFilename, the pipette type derived from
            // FirmwareId, and State.
            return string.Format("{0} type: {1} state: {2}", 
                new FileInfo(FullFilename).Name,
                PipetteId,
                State);
        }
    }
}
