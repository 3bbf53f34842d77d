/*
 * Supplies application settings (style scheme, frame colors, icon, logo, window title, web
 * addresses) from one row of viewConfigApplication chosen by a configuration id, along with
 * per-machine, per-user settings kept in tblConfigUser and tblConfigPort. Setting the id in the
 * constructor runs Initialize, which loads that row or, when none matches, fills built-in
 * defaults; these values then stay fixed for the object's life. Language and SerialPortBlackList
 * are not cached and query or write the database on each access, through ConfigUserId, which finds
 * or inserts the row for the current machine and user name on first use. AdvertisingUri chooses
 * between the online and offline address each time it is read.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;

namespace GARTATEC.Config
{
    using System.Windows.Forms;

    using static GARTATEC.LocalizationManager;

    using GARTATEC.Properties;
    using GARTATEC.Utils;

    internal class GartatecConfigDb : IGartatecConfig
    {
        #region Constructors (1) 

        internal GartatecConfigDb(ApplicationController context, ConfigurationId id)
        {
            // The context must be assigned before Id, because the Id setter runs Initialize at
            // once and that queries through _context.
            this._context = context;
            this.Id = id;
        }

        #endregion Constructors 
        
        #region Properties (21)

        private readonly ApplicationController _context;
        private ConfigurationId _id;
        /// <summary>
        /// Zero means not yet resolved; ConfigUserId fills it on first read and keeps the result
        /// for the object's life.
        /// </summary>
        private int _configUserId;
        /// <summary>
        /// The getter reuses this one list, clearing and refilling it on each read, so a list a
        /// caller kept from an earlier read changes as well.
        /// </summary>
        private List<string> _serialPortBlackList;

        private string AdvertisingOnlineUrl { get; set; }

        /// <summary>
        /// Holds either a web address or a local file path under the startup folder;
        /// LoadBackupAdvertisingFile acts only in the file case.
        /// </summary>
        private string AdvertisingOfflineUrl { get; set; }

        /// <summary>
        /// Resolves the tblConfigUser row for the current machine name and user name; a lookup
        /// result of 0 is treated as no row found.
        /// </summary>
        private int ConfigUserId
        {
            get
            {
                if (this._configUserId == 0)
                {
                    // Check if configuration for specific id exist.
                    DbCommand comm = this._context.DatabaseManager.CreateNewCommand("SELECT fldId FROM tblConfigUser WHERE fldMachineName = @fldMachineName AND fldUserName = @fldUserName");
                    comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldMachineName", Environment.MachineName));
                    comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldUserName", Environment.UserName));

                    this._configUserId = this._context.DatabaseManager.GetDbValue<int>(comm);

                    // If configuration doesn't exist, create it
                    if (this._configUserId == 0)
                    {
                        // The new id is the row count plus one, so with three rows stored the new
                        // row gets id 4.
                        this._configUserId = this._context.DatabaseManager.GetDbValue<int>(this._context.DatabaseManager.CreateNewCommand("SELECT COUNT(fldId) FROM tblConfigUser")) + 1;
                        DbCommand insertComm = this._context.DatabaseManager.CreateNewCommand("INSERT INTO tblConfigUser(fldId, fldMachineName, fldUserName, fldLanguageId) VALUES(@fldId, @fldMachineName, @fldUserName, @fldLanguageId)");
                        insertComm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", this._configUserId));
                        insertComm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldMachineName", Environment.MachineName));
                        insertComm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldUserName", Environment.UserName));
                        // A freshly created user row starts with language id 1.
                        insertComm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldLanguageId", 1));
                        this._context.DatabaseManager.ExecuteNonQuery(insertComm);
                    }
                }

                return this._configUserId;
            }
        }

        /// <summary>
        /// The setter reloads the settings only when the value changes. Assigning the same id again
        /// keeps the current values, and an id equal to the field's default leaves every setting
        /// unset.
        /// </summary>
        private ConfigurationId Id
        {
            get { return this._id; }
            set
            {
                if (this._id != value)
                {
                    this._id = value;
                    this.Initialize(this._id);
                }
            }
        }

        #endregion Properties

        #region Methods (7) 

        // Private Methods (5) 

        private void Initialize(ConfigurationId id)
        {
            DbCommand initComm = this._context.DatabaseManager.CreateNewCommand("SELECT * FROM viewConfigApplication WHERE fldId = @fldId");
            initComm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", id));

            DataTable initData = this._context.DatabaseManager.ExecuteTable(initComm);

            // When no row matches, the built-in defaults are used. When several rows match, only
            // the first is read.
            if (initData.Rows.Count == 0)
            {
                this.InitializeDefault();
            }
            else
            {
                this.Initialize(initData.Rows[0]);
            }
        }

        /// <summary>
        /// Each color is built from three short columns with alpha fixed at 255, so every color is
        /// opaque, and Color.FromArgb throws if a stored component is outside 0 to 255. The casts
        /// are direct, so a DBNull in any column read here throws InvalidCastException;
        /// fldAdvertisingBackupFile is checked before the backup file name is read.
        /// </summary>
        private void Initialize(DataRow data)
        {
            // Schema
            this.Schema = (eStyle)(short)data["fldSchemaStyleId"];
            this.SchemaColorTint = Color.FromArgb(
                255,
                (short)data["fldSchemaColorR"],
                (short)data["fldSchemaColorG"],
                (short)data["fldSchemaColorB"]);

            // Internet Uri's
            this.HomepageUri = new Uri((string)data["fldHomepageUri"]);
            // When Settings.Default.Test is set, the online advertising address and the update
            // address come from fixed test addresses rather than from the row.
            this.AdvertisingOnlineUrl = Settings.Default.Test
                                            ? @"http://test.vendor.example/infopage/"
                                            : (string)data["fldAdvertisingUri"];

            // Without a stored backup file, the offline address falls back to the row's
            // fldAdvertisingUri, even in test mode. With one, it becomes a path under the startup
            // folder, named by fldAdvertisingBackupFileName, where LoadBackupAdvertisingFile later
            // writes the file.
            if (data["fldAdvertisingBackupFile"] is DBNull)
            {
                this.AdvertisingOfflineUrl = (string)data["fldAdvertisingUri"];
            }
            else
            {
                this.AdvertisingOfflineUrl =
                    Path.Combine(
                        Application.StartupPath, (string)data["fldAdvertisingBackupFileName"]);
            }
            
            this.GartatecUpdateUri = Settings.Default.Test 
                                        ? new Uri(@"http://test.vendor.example/") 
                                        : new Uri((string)data["fldUpdateUri"]);

            // Symbols
            this.WindowsTitle = string.Format("{0} {1}", ApplicationController.ApplicationName, ApplicationController.VersionString);
            // The icon and logo are decoded from byte columns through memory streams that are left
            // open, since an Image created by Image.FromStream needs its stream for as long as the
            // image is used.
            MemoryStream ms = new MemoryStream((byte[])data["fldIcon"]);
            this.Symbol = new Icon(ms);
            ms = new MemoryStream((byte[])data["fldLogo"]);
            this.Logo = Image.FromStream(ms);
            this.Copyright = (string)data["fldCopyright"];

            // Pipettor frame
            this.PipettorBackColor1 = Color.FromArgb(
                255,
                (short)data["fldPipettorBackColor1R"],
                (short)data["fldPipettorBackColor1G"],
                (short)data["fldPipettorBackColor1B"]);
            this.PipettorBackColor2 = Color.FromArgb(
                255,
                (short)data["fldPipettorBackColor2R"],
                (short)data["fldPipettorBackColor2G"],
                (short)data["fldPipettorBackColor2B"]);
            this.PipettorBorderColorActiv = Color.FromArgb(
                255,
                (short)data["fldPipettorBorderActiveColorR"],
                (short)data["fldPipettorBorderActiveColorG"],
                (short)data["fldPipettorBorderActiveColorB"]);
            this.PipettorBorderColorInactiv = Color.FromArgb(
                255,
                (short)data["fldPipettorBorderInactiveColorR"],
                (short)data["fldPipettorBorderInactiveColorG"],
                (short)data["fldPipettorBorderInactiveColorB"]);
            
            // Library frame
            this.LibraryBackColor1 = Color.FromArgb(
                255,
                (short)data["fldLibraryBackColor1R"],
                (short)data["fldLibraryBackColor1G"],
                (short)data["fldLibraryBackColor1B"]);
            this.LibraryBackColor2 = Color.FromArgb(
                255,
                (short)data["fldLibraryBackColor2R"],
                (short)data["fldLibraryBackColor2G"],
                (short)data["fldLibraryBackColor2B"]);
            this.LibraryBorderColorActiv = Color.FromArgb(
                255,
                (short)data["fldLibraryBorderActiveColorR"],
                (short)data["fldLibraryBorderActiveColorG"],
                (short)data["fldLibraryBorderActiveColorB"]);
            this.LibraryBorderColorInactiv = Color.FromArgb(
                255,
                (short)data["fldLibraryBorderInactiveColorR"],
                (short)data["fldLibraryBorderInactiveColorG"],
                (short)data["fldLibraryBorderInactiveColorB"]);

            // Grey xFrame
            this.GreyBackColor1 = Color.FromArgb(
                255,
                (short)data["fldGrayBackColor1R"],
                (short)data["fldGrayBackColor1G"],
                (short)data["fldGrayBackColor1B"]);
            this.GreyBackColor2 = Color.FromArgb(
                255,
                (short)data["fldGrayBackColor2R"],
                (short)data["fldGrayBackColor2G"],
                (short)data["fldGrayBackColor2B"]);
            this.GreyBorderColor = Color.FromArgb(
                255,
                (short)data["fldGreyActiveBorderColorR"],
                (short)data["fldGreyActiveBorderColorG"],
                (short)data["fldGreyActiveBorderColorB"]);
        }

        /// <summary>
        /// Sets every property that Initialize(DataRow) sets, using built-in values. Both
        /// advertising addresses are the same web address, so LoadBackupAdvertisingFile returns
        /// without writing anything in this case.
        /// </summary>
        private void InitializeDefault()
        {
            // Schema
            this.Schema = eStyle.Office2007Silver;
            this.SchemaColorTint = Color.FromArgb(255, 226, 230, 236);

            // Internet Uri's
            this.HomepageUri = new Uri(@"http://www.vendor.example");
            this.AdvertisingOnlineUrl = @"http://www.vendor.example/gartatec";
            this.AdvertisingOfflineUrl = @"http://www.vendor.example/gartatec";
            this.GartatecUpdateUri = new Uri(@"http://gartatec.vendor.example/");

            // Symbols
            this.WindowsTitle = ApplicationController.ApplicationName;
            this.Symbol = Images.Resources.Symbol_Ixveren;
            this.Logo = Images.Resources.Logo_Ixveren;
            this.Copyright = "©  2011 Example Labs";

            // Pipettor frame
            this.PipettorBackColor1 = Color.FromArgb(255, 203, 231, 230);
            this.PipettorBackColor2 = Color.White;
            this.PipettorBorderColorActiv = Color.FromArgb(255, 0, 149, 142);
            this.PipettorBorderColorInactiv = Color.FromArgb(255, 203, 231, 230);
            
            // Library frame
            this.LibraryBackColor1 = Color.FromArgb(255, 255, 214, 157);
            this.LibraryBackColor2 = Color.White;
            this.LibraryBorderColorActiv = Color.FromArgb(255, 255, 174, 0);
            this.LibraryBorderColorInactiv = Color.FromArgb(255, 255, 214, 157);

            // Grey xFrame
            this.GreyBackColor1 = Color.FromArgb(255, 226, 230, 236);
            this.GreyBackColor2 = Color.White;
            this.GreyBorderColor = Color.FromArgb(255, 153, 153, 153);
        }

        /// <summary>
        /// Refreshes the offline advertising file. It returns at once unless the offline address is
        /// a file path; otherwise it deletes any existing file there and writes the
        /// fldAdvertisingBackupFile bytes for the current id.
        /// </summary>
        private void LoadBackupAdvertisingFile()
        {
            if (!new Uri(this.AdvertisingOfflineUrl).IsFile)
            {
                return;
            }

            DbCommand comm = this._context.DatabaseManager.CreateNewCommand("SELECT fldAdvertisingBackupFile FROM viewConfigApplication WHERE fldId = @fldId");
            comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", (short)(int)this.Id));
            
            byte[] advertisingFile = this._context.DatabaseManager.GetDbValue<byte[]>(comm);
            // The existing file is removed first, so the written file holds only the newly read
            // bytes.
            if (File.Exists(this.AdvertisingOfflineUrl))
            {
                File.Delete(this.AdvertisingOfflineUrl);
            }

            File.WriteAllBytes(this.AdvertisingOfflineUrl, advertisingFile);
        }

        #endregion Methods 

        #region IGartatecConfig Members

        /// <summary>
        /// An in-memory flag only; nothing in this class reads it or stores it in the database.
        /// </summary>
        public bool ResetDatabse { get; set; }

        // Schema
        public eStyle Schema { get; private set; }
        public Color SchemaColorTint { get; private set; }

        // Internet Uri's
        public Uri HomepageUri { get; private set; }

        /// <summary>
        /// Evaluated on every read. Without an internet connection, it first rewrites the backup
        /// file (when the offline address is a file) and returns the offline address; otherwise it
        /// returns the online address.
        /// </summary>
        public Uri AdvertisingUri
        {
            get
            {
                if (!Networking.InternetConnectionAvailable())
                {
                    this.LoadBackupAdvertisingFile();
                    return new Uri(this.AdvertisingOfflineUrl);
                }

                return new Uri(this.AdvertisingOnlineUrl);
            }
        }

        public Uri GartatecUpdateUri { get; private set; }

        /// <summary>
        /// Replaces the update address for this object only and writes nothing to the database. An
        /// invalid string throws from the Uri constructor before the old value is replaced.
        /// </summary>
        public void SetGartatecUpdateUri(string url)
        {
            this.GartatecUpdateUri = new Uri(url);
        }

        // Symbols
        public string WindowsTitle { get; private set; }
        public Icon Symbol { get; private set; }
        public Image Logo { get; private set; }
        public string Copyright { get; private set; }

        // Pipettor frame
        public Color PipettorBackColor1 { get; private set; }
        public Color PipettorBackColor2 { get; private set; }
        public Color PipettorBorderColorActiv { get; private set; }
        public Color PipettorBorderColorInactiv { get; private set; }

        // Library frame
        public Color LibraryBackColor1 { get; private set; }
        public Color LibraryBackColor2 { get; private set; }
        public Color LibraryBorderColorActiv { get; private set; }
        public Color LibraryBorderColorInactiv { get; private set; }

        // Grey xFrame
        public Color GreyBackColor1 { get; private set; }
        public Color GreyBackColor2 { get; private set; }
        public Color GreyBorderColor { get; private set; }

        // Localization
        public Languages Language
        {
            get
            {
                // Reading ConfigUserId here may first insert the user row, so even a read of
                // Language can write to the database.
                DbCommand comm = this._context.DatabaseManager.CreateNewCommand("SELECT fldLanguageId FROM tblConfigUser WHERE fldId = @fldId");
                comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", this.ConfigUserId));

                int language = this._context.DatabaseManager.GetDbValue<int>(comm);

                // A stored 0 maps to English; any other value is cast to Languages without a range
                // check.
                if (language != 0)
                {
                    return (Languages)language;
                }

                return Languages.English;
            }
            set
            {
                // Writes straight to the user row; the getter will read the new value back on its
                // next call.
                DbCommand comm = this._context.DatabaseManager.CreateNewCommand("UPDATE tblConfigUser SET fldLanguageId = @fldLanguageId WHERE fldId = @fldId");
                comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldLanguageId", (int)value));
                comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", this.ConfigUserId));

                this._context.DatabaseManager.ExecuteNonQuery(comm);
            }
        }

        public byte[] GetDefaultLanguageFileFromDb 
        {
            get
            {
                // Reads from tblConfigApplication rather than the view, and queries again on each
                // access.
                DbCommand comm =
                    this._context
                        .DatabaseManager
                        .CreateNewCommand(
                            "SELECT fldDefaultLanguageFile FROM tblConfigApplication WHERE fldId = @fldId");
                comm.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", this.Id));

                return this._context.DatabaseManager.GetDbValue<byte[]>(comm);
            }
        }

        // Serial ports
        public List<string> SerialPortBlackList
        {
            get
            {
                // Re-read from tblConfigPort for the current user on every access, so changes made
                // by the setter show up on the next read.
                DbCommand tc = this._context.DatabaseManager.CreateNewCommand("SELECT fldPortName FROM tblConfigPort WHERE fldConfigUserId = @fldConfigUserId");
                tc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldConfigUserId", this.ConfigUserId));
                
                DataTable tblSerialPortBlackList = this._context.DatabaseManager.ExecuteTable(tc);

                if (this._serialPortBlackList == null)
                {
                    this._serialPortBlackList = new List<string>();
                }

                this._serialPortBlackList.Clear();

                foreach (DataRow dataRow in tblSerialPortBlackList.Rows)
                {
                    this._serialPortBlackList.Add(dataRow["fldPortName"].ToString());
                }

                return this._serialPortBlackList;
            }
            
            set
            {
                // Replaces the user's port list wholesale. All of the user's stored rows are
                // deleted first, then each port is inserted with fldUse false, and duplicate names
                // become separate rows. A null value throws in the foreach after the delete has
                // already run.
                DbCommand rc = this._context.DatabaseManager.CreateNewCommand("DELETE FROM tblConfigPort WHERE fldConfigUserId = @fldConfigUserId");
                rc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldConfigUserId", this.ConfigUserId));
                this._context.DatabaseManager.ExecuteNonQuery(rc);
                foreach (string port in value)
                {
                    // The id is the highest id in the table plus one, read as a short, and the
                    // highest id is taken again before each insert.
                    int newId = this._context.DatabaseManager.GetDbValue<short>(this._context.DatabaseManager.CreateNewCommand("SELECT COALESCE(MAX(fldId), 0) FROM tblConfigPort")) + 1;
                    DbCommand wc = this._context.DatabaseManager.CreateNewCommand("INSERT INTO tblConfigPort(fldId, fldConfigUserId, fldPortName, fldUse) VALUES(@fldId, @fldConfigUserId, @fldPortName, @fldUse)");
                    wc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldId", newId));
                    wc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldConfigUserId", this.ConfigUserId));
                    wc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldPortName", port));
                    wc.Parameters.Add(this._context.DatabaseManager.CreateNewParameter("@fldUse", false));
                    this._context.DatabaseManager.ExecuteNonQuery(wc);
                }

                // The caller's own list becomes the cached instance, so the next getter read
                // clears and refills that same list.
                this._serialPortBlackList = value;
            }
        }

        // Test modus
        public bool ServiceFunctionsVisible { get; set; }

        #endregion
    }
}
