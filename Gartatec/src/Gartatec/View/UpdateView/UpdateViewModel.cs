/*
 * Backs the update page by building one update item per application or device firmware, pairing
 * each with a picture and a grid row, and starting their checks when the page is activated. The
 * constructor looks up device images through the database manager first, then creates the items,
 * then gathers them into UpdateItemList for activation and UpdateItems for layout. Activate works
 * off the GUI thread and only touches the items when an internet connection is found; otherwise it
 * posts a status message back through the GUI sync context. Two commands open local PDFs through
 * lazily built download managers, and each manager's completion and failure handlers clear the
 * wait cursor and busy flag that its command set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BusinessObject;
using GARTATEC.Download;
using UTILS;
using GARTATEC.Utils;

namespace GARTATEC.View.UpdateView
{
    /// <summary>
    /// Hands itself to the UpdateView it creates in CreateView.
    /// </summary>
    class UpdateViewModel : ViewModel
    {
        /// <summary>
        /// Passes a null context to the base and leaves every item, image, list and relay command
        /// null; only the lazily created header commands can be obtained from an instance built
        /// this way.
        /// </summary>
        internal UpdateViewModel()
            : base(null) { }

        /// <summary>
        /// Order matters here: the images are fetched first because the item initializers copy them
        /// into Image, and all items must exist before they are put into UpdateItemList and
        /// UpdateItems.
        /// </summary>
        public UpdateViewModel(ApplicationController context)
          : base(context)
        {
            this.ImageGartatec = GARTATEC.Images.Resources.Symbol_Integra_32x32;
            // The generation II and III image properties both use the PipetteII lookup, so the two
            // generations show the same picture.
            this.ImagePipettesII = context.DatabaseManager.GetPipettorType(12.5M, false, 1, (int)GetInfoFirmwareIdTyp.PipetteII).Image;
            this.ImagePipettesIII = context.DatabaseManager.GetPipettorType(12.5M, false, 1, (int)GetInfoFirmwareIdTyp.PipetteII).Image;
            this.ImageVoyagerII = context.DatabaseManager.GetPipettorType(12.5M, false, 8, (int)GetInfoFirmwareIdTyp.VoyagerII).Image;
            this.ImageVoyagerIII = context.DatabaseManager.GetPipettorType(12.5M, false, 8, (int)GetInfoFirmwareIdTyp.VoyagerII).Image;            
            this.ImageViaflo96 = context.DatabaseManager.GetPipettorType(12.5M, true, 96, 2).Image;
            this.ImageAssist = context.DatabaseManager.GetPipettorType(0, false, 0, (int)GetInfoFirmwareIdTyp.Assist).Image;
            this.ImageAssistPlus = context.DatabaseManager.GetPipettorType(0, false, 0, (int)GetInfoFirmwareIdTyp.AssistPlus).Image;
            this.ImageMini96 = context.DatabaseManager.GetPipettorType(12.5M, true, 96, (int)GetInfoFirmwareIdTyp.Mini96).Image;
            // Unlike the other lookups this overload takes a model as well; none is named here.
            this.ImageDone = context.DatabaseManager.GetPipettorType((int)GetInfoFirmwareIdTyp.SingleChannel, PipetteModels.MODEL_NOT_RECOGNIZED).Image;
            this.ImageIntramag = context.DatabaseManager.GetPipettorType((int)GetInfoFirmwareIdTyp.Intramag, PipetteModels.MODEL_NOT_RECOGNIZED, DeviceUniqueIdentifier.INTRAMAG_MAG).Image;
            this.ImageUpdateSummary = GARTATEC.Images.Resources.Pdf_16x16;

            UpdateItemGartatec = new UpdateItemGartatecViewModel(context) { Image = this.ImageGartatec };
            UpdateItemPipetteII = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLOII], "2", "", (int)GetInfoFirmwareIdTyp.PipetteII) { Image = this.ImagePipettesII };
            // Built with an empty first text and no image; its row (5) directly follows the
            // generation II row (4) in UpdateItems, and the Voyager III row (8) follows Voyager II
            // (7) the same way.
            UpdateItemPipetteIII = new UpdateItemFirmwareViewModel(context, "", "3", "", (int)GetInfoFirmwareIdTyp.PipetteIII);
            UpdateItemVoyagerII = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_VOYAGER], "2", "", (int)GetInfoFirmwareIdTyp.VoyagerII) { Image = this.ImageVoyagerII };
            UpdateItemVoyagerIII = new UpdateItemFirmwareViewModel(context, "", "3", "", (int)GetInfoFirmwareIdTyp.VoyagerIII);
            UpdateItemDOne = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_DeviceName_SingleChannelDOne], "-", "", (int)GetInfoFirmwareIdTyp.SingleChannel) { Image = this.ImageDone };
            UpdateItemIntramag = new UpdateItemFirmwareViewModel(context, "MAG / HEATMAG", "-", "", (int)GetInfoFirmwareIdTyp.Intramag) { Image = this.ImageIntramag };
            UpdateItemMini96 = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_MINI96], "-", "", (int)GetInfoFirmwareIdTyp.Mini96) { Image = this.ImageMini96 };
            UpdateItemViaflo96ControlUnit = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLO96384], "2", LanguageManager[LANGUAGE.TEXT.TEXT_ControlUnit], (int)GetInfoFirmwareIdTyp.V96II) { Image = this.ImageViaflo96 };
            // Uses the same V96II id as the control unit row and differs from it by the trailing
            // true argument; its row (13) follows the control unit's row (12).
            UpdateItemViaflo96Base = new UpdateItemFirmwareViewModel(context, "", "", LanguageManager[LANGUAGE.TEXT.TEXT_BaseUnit], (int)GetInfoFirmwareIdTyp.V96II, true);
            UpdateItemAssist = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLOASSIST], "-", "", (int)GetInfoFirmwareIdTyp.Assist) { Image = this.ImageAssist };
            UpdateItemAssistPlus = new UpdateItemFirmwareViewModel(context, LanguageManager[LANGUAGE.TEXT.TEXT_ASSISTPLUS], "-", "", (int)GetInfoFirmwareIdTyp.AssistPlus) { Image = this.ImageAssistPlus };

            // Activate walks this list in this order, so the Gartatec item is started first; the
            // list also holds the two items that have no layout row, so those are still activated.
            UpdateItemList = new List<UpdateItemViewModel>()
            {
                UpdateItemGartatec,
                UpdateItemPipetteII,
                UpdateItemPipetteIII,
                UpdateItemVoyagerII,
                UpdateItemVoyagerIII,
                UpdateItemDOne,
                UpdateItemMini96,
                UpdateItemViaflo96ControlUnit,
                UpdateItemViaflo96Base,
                UpdateItemAssist,
                UpdateItemAssistPlus,
                UpdateItemIntramag
            };

            // The rows of UpdateView that show the items, each beside its image; D-ONE and
            // Intramag have no row there.
            UpdateItems = new Dictionary<UpdateItemViewModel, int>
            {
                { UpdateItemGartatec, 2 },
                { UpdateItemPipetteII, 4 },
                { UpdateItemPipetteIII, 5 },
                { UpdateItemVoyagerII, 7 },
                { UpdateItemVoyagerIII, 8 },
                { UpdateItemMini96, 10 },
                { UpdateItemViaflo96ControlUnit, 12 },
                { UpdateItemViaflo96Base, 13 },
                { UpdateItemAssist, 15 },
                { UpdateItemAssistPlus, 17 }
            };

            // Both commands ignore their argument and only start opening a PDF; the matching Open
            // handlers end the busy state.
            UpdateSummaryCommand = new RelayCommand(OnUpdateSummaryCommandExecuted);
            GeneralDescriptionCommand = new RelayCommand(OngenDescriptionCommandExecuted);
        }

        public RelayCommand UpdateSummaryCommand { get; }

        public RelayCommand GeneralDescriptionCommand { get; }

        public List<UpdateItemViewModel> UpdateItemList { get; private set; }

        public Dictionary<UpdateItemViewModel, int> UpdateItems { get; }

        public UpdateItemGartatecViewModel UpdateItemGartatec { get; }
        public UpdateItemFirmwareViewModel UpdateItemPipetteII { get; }
        public UpdateItemFirmwareViewModel UpdateItemPipetteIII { get; }
        public UpdateItemFirmwareViewModel UpdateItemVoyagerII { get; }
        public UpdateItemFirmwareViewModel UpdateItemVoyagerIII { get; }
        public UpdateItemFirmwareViewModel UpdateItemMini96 { get; }
        public UpdateItemFirmwareViewModel UpdateItemViaflo96ControlUnit { get; }
        public UpdateItemFirmwareViewModel UpdateItemViaflo96Base { get; }
        public UpdateItemFirmwareViewModel UpdateItemAssist { get; }
        public UpdateItemFirmwareViewModel UpdateItemAssistPlus { get; }
        public UpdateItemFirmwareViewModel UpdateItemDOne { get; }
        public UpdateItemFirmwareViewModel UpdateItemIntramag { get; }

        /// <summary>
        /// Writes the localized texts into the header commands, which are created on first access,
        /// so this can run before or after the view reads them.
        /// </summary>
        public override void SetLanguage()
        {
            this.TitleLabelCommand.Text = LanguageManager[LANGUAGE.TEXT.TEXT_TITLE];
            var genHeaderText = LanguageManager[LANGUAGE.TEXT.TEXT_Generation];
            // A header longer than three characters is cut to its first three plus a dot, e.g.
            // "Generation" becomes "Gen."; a text of three characters or fewer leaves the
            // command's Text as it was.
            if (genHeaderText.Length > 3)
            {
                this.GenerationHeaderTextCmd.Text = genHeaderText.Substring(0, 3) + ".";
            }
            this.LatestVersionHeaderTextCmd.Text = LanguageManager[LANGUAGE.TEXT.TEXT_LatestVersion];
        }

        private Image _imageGartatec;
        /// <summary>
        /// Like the other image properties, the setter passes its own name as a string to Set, so
        /// renaming the property also means changing that string.
        /// </summary>
        public Image ImageGartatec
        {
            get { return this._imageGartatec; }
            set { Set<Image>(ref this._imageGartatec, value, "ImageGartatec"); }
        }

        private Image _imagePipettes;
        public Image ImagePipettes
        {
            get { return this._imagePipettes; }
            set { Set<Image>(ref this._imagePipettes, value, "ImagePipettes"); }
        }


        private Image _imageVoyagerII;
        public Image ImageVoyagerII
        {
            get { return this._imageVoyagerII; }
            set { Set<Image>(ref this._imageVoyagerII, value, "ImageVoyagerII"); }
        }

        private Image _imagePipettesII;
        public Image ImagePipettesII
        {
            get { return this._imagePipettesII; }
            set { Set<Image>(ref this._imagePipettesII, value, "ImagePipettesII"); }
        }

        private Image _imageVoyagerIII;
        public Image ImageVoyagerIII
        {
            get { return this._imageVoyagerIII; }
            set { Set<Image>(ref this._imageVoyagerIII, value, "ImageVoyagerIII"); }
        }

        private Image _imagePipettesIII;
        public Image ImagePipettesIII
        {
            get { return this._imagePipettesIII; }
            set { Set<Image>(ref this._imagePipettesIII, value, "ImagePipettesIII"); }
        }

        private Image _imageViaflo96;
        public Image ImageViaflo96
        {
            get { return this._imageViaflo96; }
            set { Set<Image>(ref this._imageViaflo96, value, "ImageViaflo96"); }
        }

        private Image _imageAssist;
        public Image ImageAssist
        {
            get { return this._imageAssist; }
            set { Set<Image>(ref this._imageAssist, value, "ImageAssist"); }
        }

        private Image _imageAssistPlus;
        public Image ImageAssistPlus
        {
            get { return this._imageAssistPlus; }
            set { Set<Image>(ref this._imageAssistPlus, value, "ImageAssistPlus"); }
        }

        private Image _imageMini96;
        public Image ImageMini96
        {
            get { return this._imageMini96; }
            set { Set<Image>(ref this._imageMini96, value, "ImageMini96"); }
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so unlike the other images it has no
        /// backing field or Set call.
        /// </summary>
        public Image ImageDone { get; }

        private Image _imageUpdateSummary;
        public Image ImageUpdateSummary
        {
            get { return this._imageUpdateSummary; }
            set { Set<Image>(ref this._imageUpdateSummary, value, "ImageUpdateSummary"); }
        }

        private Image _imageIntramag;
        public Image ImageIntramag
        {
            get { return this._imageIntramag; }
            set { Set<Image>(ref this._imageIntramag, value, "ImageIntramag"); }
        }

        /// <summary>
        /// Lazily created manager for the update summary PDF; the file name and event subscriptions
        /// are fixed on first access and kept for the life of this view model.
        /// </summary>
        private PdfDownloadManager _updateSummaryManager;
        private PdfDownloadManager UpdateSummaryManager
        {
            get
            {
                if (_updateSummaryManager == null)
                {
                    String pdfFileName = "";

                    // "Manual" is a relative path, so it is resolved against the process's current
                    // working directory.
                    if (Directory.Exists("Manual"))
                    {

                        foreach (String filePath in Directory.GetFiles("Manual", "*.pdf"))
                        {
                            // The loop keeps overwriting pdfFileName, so when several files start
                            // with this prefix the last one returned wins; Directory.GetFiles does
                            // not guarantee an order.
                            if (filePath.StartsWith("Manual\\VIAFLO", StringComparison.Ordinal))
                            {
                                // Seven is the length of the "Manual\" prefix, so
                                // "Manual\VIAFLO_X.pdf" becomes "VIAFLO_X.pdf".
                                pdfFileName = filePath.Substring(7);
                            }
                        }
                        
                    }

                    // Handlers are attached only here, once per manager, so repeated command
                    // executions never subscribe twice.
                    _updateSummaryManager = new PdfDownloadManager("UpdateSummary-Version.xml", pdfFileName, this.Context);
                    _updateSummaryManager.OpenComplete += OnManualOpenComplete;
                    _updateSummaryManager.OpenFailed += OnManualOpenFailed;


                }
                return _updateSummaryManager;
            }
        }

        /// <summary>
        /// Ends the busy state set by OnUpdateSummaryCommandExecuted.
        /// </summary>
        private void OnManualOpenComplete(object sender, EventArgs e)
        {
            IsUpdateSummaryProgressWorking = false;
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// The failure is logged as handled and then the same busy state is cleared, so the cursor
        /// never stays on wait after a failed open.
        /// </summary>
        private void OnManualOpenFailed(object sender, DownloadExceptionEventArgs e)
        {
            Context.EventManager.LogException(e.Exception, EventManager.Event.HandledException);
            IsUpdateSummaryProgressWorking = false;
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private bool _isUpdateSummaryProgressWorking;
        public bool IsUpdateSummaryProgressWorking
        {
            get { return this._isUpdateSummaryProgressWorking; }
            set { Set<bool>(ref this._isUpdateSummaryProgressWorking, value, "IsUpdateSummaryProgressWorking"); }
        }

        /// <summary>
        /// The wait cursor and busy flag are set before OpenPdf so that OnManualOpenComplete or
        /// OnManualOpenFailed can clear them.
        /// </summary>
        private void OnUpdateSummaryCommandExecuted(object sender)
        {
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            IsUpdateSummaryProgressWorking = true;
            UpdateSummaryManager.OpenPdf();

        }

        /// <summary>
        /// Returns the bare file name of the last PDF under "Manual" whose path contains
        /// "Pipette_Generations", or String.Empty when the folder or a match is missing.
        /// </summary>
        internal String ParseManualPdfs()
        {
            String retVal = String.Empty;
            if (Directory.Exists("Manual"))
            {
                String[] allManuals = Directory.GetFiles("Manual", "*.pdf");
                // The pattern has no special characters, so it matches that literal text anywhere
                // in the path, including the directory part.
                Regex r = new Regex("Pipette_Generations");
                foreach (String manual in allManuals)
                {
                    if (r.IsMatch(manual))
                    {
                        retVal = manual;                        
                    }
                }
            }
            //split off directory name
            if (retVal != String.Empty)
            {
                // FileInfo.Name drops the directory, turning "Manual\Pipette_Generations.pdf" into
                // "Pipette_Generations.pdf".
                FileInfo f = new FileInfo(retVal);
                return f.Name;
            }
            else return retVal;
        }

        /// <summary>
        /// Built on first access from ParseManualPdfs, so a matching PDF added to the folder
        /// afterwards is not picked up by this view model.
        /// </summary>
        internal PdfDownloadManager GenDesciptionManager
        {
            get
            {
                if (_genDesciptionManager == null)
                {                    
                    String itemManual = "";
                    itemManual = ParseManualPdfs();
                    
                    // Unlike the summary manager, the first argument is an empty string.
                    _genDesciptionManager = new PdfDownloadManager("", itemManual, this.Context);
                    _genDesciptionManager.OpenComplete += OnGenDescriptionOpenComplete;
                    _genDesciptionManager.OpenFailed += OnGenDescriptionOpenFailed;

                }
                
                return _genDesciptionManager;
            }
        }
        /// <summary>
        /// Ends the busy state set by OngenDescriptionCommandExecuted.
        /// </summary>
        private void OnGenDescriptionOpenComplete(object sender, EventArgs e)
        {
            IsGenDescriptionProgressWorking = false;
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Logs the failure as handled, then clears the same busy state as the completion handler.
        /// </summary>
        private void OnGenDescriptionOpenFailed(object sender, DownloadExceptionEventArgs e)
        {
            Context.EventManager.LogException(e.Exception, EventManager.Event.HandledException);
            IsGenDescriptionProgressWorking = false;
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private bool _isGenDescriptionProgressWorking;
        private PdfDownloadManager _genDesciptionManager;

        public bool IsGenDescriptionProgressWorking
        {
            get { return this._isGenDescriptionProgressWorking; }
            set { Set<bool>(ref this._isGenDescriptionProgressWorking, value, "IsGenDescriptionProgressWorking"); }
        }

        /// <summary>
        /// Sets the wait cursor and busy flag before OpenPdf so that OnGenDescriptionOpenComplete
        /// or OnGenDescriptionOpenFailed can reset them.
        /// </summary>
        private void OngenDescriptionCommandExecuted(object sender)
        {
            Context.MainViewModel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            IsGenDescriptionProgressWorking = true;
            GenDesciptionManager.OpenPdf();

        }


        /// <summary>
        /// The three header commands are created on first access and only carry text written by
        /// SetLanguage.
        /// </summary>
        private DevComponents.DotNetBar.Command _titleLabelCommand;

        public DevComponents.DotNetBar.Command TitleLabelCommand
        {
            get
            {
                if (_titleLabelCommand == null)
                {
                    _titleLabelCommand = new DevComponents.DotNetBar.Command();
                }
                return _titleLabelCommand;
            }
        }
        private DevComponents.DotNetBar.Command _generationHeaderTextCmd;

        public DevComponents.DotNetBar.Command GenerationHeaderTextCmd
        {
            get
            {
                if (_generationHeaderTextCmd == null)
                {
                    _generationHeaderTextCmd = new DevComponents.DotNetBar.Command();
                }
                return _generationHeaderTextCmd;
            }
        }
        private DevComponents.DotNetBar.Command _latestVersionHeaderTextCmd;

        public DevComponents.DotNetBar.Command LatestVersionHeaderTextCmd
        {
            get
            {
                if (_latestVersionHeaderTextCmd == null)
                {
                    _latestVersionHeaderTextCmd = new DevComponents.DotNetBar.Command();
                }
                return _latestVersionHeaderTextCmd;
            }
        }

        /// <summary>
        /// Passes this instance to the view, so the view works on the items and commands built in
        /// the constructor.
        /// </summary>
        protected override System.Windows.Forms.Control CreateView()
        {
            return new UpdateView(this);
        }
        public override void Activate()
        {
            // Runs on a thread-pool task that is not awaited, so Activate returns at once and the
            // connectivity check never blocks the caller.
            Task.Factory.StartNew(() =>
            {
                //Only check for update if internet is available.
                if (Utils.Networking.InternetConnectionAvailable())
                {
                    // Items are activated one after another on the background thread, in
                    // UpdateItemList order.
                    foreach (var updateItem in this.UpdateItemList)
                    {
                        updateItem.Activate();
                    }
                }
                else
                {
                    //Inform user that no internet is available.
                    Context.GuiSyncContext.Post(state =>
                    {
                        // Posted through GuiSyncContext because this code runs on the background
                        // task and the status text belongs to the GUI thread.
                        Context.MainViewModel.StatusText = LanguageManager[LANGUAGE.TEXT.TEXT_NoInternetConnectionAvailable];
                    }, null);
                }
            });

        }

        /// <summary>
        /// The page never blocks leaving it, even while checks or PDF opens are still running.
        /// </summary>
        public override bool CanDeactivate()
        {
            return true;
        }
    }
}
