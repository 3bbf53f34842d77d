/*
 * Lets the user pick a firmware file, tick COM ports and start pipette programming on every ticked
 * port. Each port's programming model reports progress into a per-port row that the WPF view binds
 * to. The instance registers itself on the parent ServiceViewModel while active, and Deactivate
 * and Dispose clear that link. Auto-connect is disabled at construction and re-enabled only in
 * Dispose.
 */
#region Using Directives

using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using BusinessObject;
using HardwareInterface;
using GARTATEC.HelperClasses;
using GARTATEC.Models.Programming;
using UTILS;
using Action = System.Action;

#endregion

namespace GARTATEC.View.ServiceView
{
    internal class BatchProgrammingVM : ViewModel
    {

        #region Properties

        public ServiceViewModel ViewModel { get; }

        /// <summary>
        /// Holds the programming models; Deactivate and Dispose dispose each entry and then empty
        /// the collection.
        /// </summary>
        private BatchProgramming Model { get; set; }

        /// <summary>
        /// Set only from a non-null selection in OnOpenFirmwareCommand; StartBatchCommand's
        /// can-execute predicate stays false until it is set.
        /// </summary>
        private FirmwareFile Firmware { get; set; }
        public RelayCommand OpenFirmwareCommand { get; }

        public RelayCommand StartBatchCommand { get; }


        private FirmwareFileIdTyp _selectedDeviceType;
        public FirmwareFileIdTyp SelectedDeviceType
        {
            get => _selectedDeviceType;
            set => Set(ref _selectedDeviceType, value);
        }


        private BindingList<BatchProgrammingHelper> _availablePorts;
        public BindingList<BatchProgrammingHelper> AvailablePorts
        {
            get
            {
                // The list is filled only while it is empty. Ports that ComPortManager gains after
                // the first non-empty read do not appear, and an empty manager leaves the check to
                // run again on the next read.
                if (!_availablePorts.Any())
                {
                    var list = Context.ComPortManager.Ports.ToList();
                    foreach (var item in list)
                    {
                        // Use starts false, so every port is skipped by OnStartBatchCommand until
                        // the user ticks it.
                        _availablePorts.Add(new BatchProgrammingHelper { PortName = item.PortName} );
                    }
                }
                return _availablePorts;
            }
        }

        #endregion


        public BatchProgrammingVM(ServiceViewModel viewModel) 
            : base(viewModel.Context)
        {
            ViewModel = viewModel;
            ViewModel.BatchProgrammingVM = this;
            Model = new BatchProgramming();
            _availablePorts = new BindingList<BatchProgrammingHelper>();

            OpenFirmwareCommand = new RelayCommand(OnOpenFirmwareCommand);
            StartBatchCommand = new RelayCommand(OnStartBatchCommand, o => Firmware != null);

            // Paired with AutoConnectEnable in Dispose; Deactivate does not re-enable it.
            Context.AutoConnectDisable();
        }

        private void OnStartBatchCommand(object obj)
        {
            foreach (var item in _availablePorts)
            {
                // Unticked rows get no programming model, and their status is left untouched.
                if(!item.Use) continue;

                PipettorProgrammingModel pipetteModel = Model.ProgramPipette(item.PortName, Firmware);
                item.Interface = pipetteModel.Interface;
                // Add callback to display progress and status text
                pipetteModel.ProgressChangedEvent += (o, e) =>
                {
                    // A UserState that is not a string turns StatusText into null.
                    item.Progress = e.ProgressPercentage;
                    item.StatusText = e.UserState as string;
                };
                // Set after subscribing, so the first progress event replaces this text.
                item.StatusText = "Waiting for pipette...";
            }
        }

        private void OnOpenFirmwareCommand(object obj)
        {
            var firmware = FirmwareFile.SelectAndExtractFile();
            // Cancelling the file dialog keeps any firmware chosen earlier.
            if (firmware == null) return;

            Firmware = firmware;
        }

        protected override Control CreateView()
        {
            // Wraps the WPF view in an ElementHost so the WinForms-based ViewModel can return it
            // as a Control.
            var wpfHost = new ElementHost();
            var view = new BatchProgrammingView
            {
                DataContext = this
            };
            wpfHost.Child = view;
            return wpfHost;
        }

        public override void Dispose()
        {
            base.Dispose();
            Context.AutoConnectEnable();
            // Releases the programming models after re-enabling auto-connect, then drops the
            // parent's reference so ServiceViewModel no longer reaches a disposed instance.
            Model.ForEach(m =>m.Dispose());
            Model.Clear();
            ViewModel.BatchProgrammingVM = null;
        }

        /// <summary>
        /// Called if Deactivate()ed.
        /// </summary>
        public override void Deactivate(ref bool cancel)
        {
            base.Deactivate(ref cancel);
            // Releases running programming models and unregisters from the parent but keeps the
            // same empty Model, which Activate reuses when it registers again.
            Model.ForEach(m => m.Dispose());
            Model.Clear();
            ViewModel.BatchProgrammingVM = null;
        }
        /// <summary>
        /// Called if Activate()ed.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            ViewModel.BatchProgrammingVM = this;
        }

        /// <summary>
        /// One row per COM port. Use, PortName and Interface raise no change notification; only
        /// Progress and StatusText notify the view through Set.
        /// </summary>
        public class BatchProgrammingHelper : BindableBase
        {
            public bool Use { get; set; }
            public string PortName { get; set; }
            public IInterface Interface { get; set; }
            private int _progress;
            public int Progress
            {
                get => _progress;
                set => Set(ref _progress, value);
            }
            private string _statusText;
            public string StatusText
            {
                get => _statusText;
                set => Set(ref _statusText, value);
            }
        }
    }
}
