/*
 * A WPF control and its view model show a pipettor's service history as a bindable list where the
 * user can add, delete and upload entries. The view model copies the element's history into its
 * own list whenever the element reports a ServiceHistoryLoaded change. Refresh asks the element to
 * read the history again. Upload writes the whole list back into the pipettor's history and then
 * calls WriteServiceHistory. Each command is enabled only while the element is not busy, and all
 * but Refresh also need the history to be loaded.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BusinessObject;
using Newtonsoft.Json;
using UTILS;
using GARTATEC.View.Navigation.Pipettor;

namespace GARTATEC.View.PipetteView
{
	/// <summary>
	/// Interaction logic for ServiceHistoryView.xaml
	/// </summary>
	public partial class ServiceHistoryView : UserControl
	{
		/// <summary>
		/// Waits half a second on a worker thread, then uses Dispatcher.Invoke to focus the list,
		/// because Focus must run on the UI thread.
		/// </summary>
		private void ActivateView()
		{
			Task.Factory.StartNew(() =>
			{
				Thread.Sleep(500);
				Dispatcher.Invoke(() =>
				{
					lstServiceHistoryEntries.Focus();
				});
			});
		}

		public ServiceHistoryView()
		{
			InitializeComponent();
		}
		private void ImageButton_Click(object sender, RoutedEventArgs e)
		{
			txtDisplayLine.Focus();
		}

		private void Refresh_Click(object sender, RoutedEventArgs e)
		{
			ActivateView();
		}

		private void Upload_Click(object sender, RoutedEventArgs e)
		{
			ActivateView();
		}
	}

	public class ServiceHistoryViewModel : ViewModel
	{
		/// <summary>
		/// Both of these read through to the parent view model, so they follow whatever element it
		/// holds.
		/// </summary>
		private GARTATEC.View.Navigation.Pipettor.PipetteElement PipettorElement => ViewModel.PipettorElement;
		public System.Drawing.Image ModelImage => ViewModel.ModelImage;

		public PipetteViewModel ViewModel { get; }

		private BindingList<ServiceHistoryEntry> _serviceHistoryList;
		private ServiceHistoryEntry _currentServiceHistoryItem;

		public ServiceHistoryViewModel(ApplicationController context, PipetteViewModel viewModel) : base(context)
		{
			ViewModel = viewModel;
			_serviceHistoryList = new BindingList<ServiceHistoryEntry>();

			ViewModel.PipettorElement.PropertyChanged += PipettorElement_PropertyChanged;
			RefreshCommand = new RelayCommand(OnServiceHistoryRefreshCommand, o => !PipettorElement.IsBusy);
			// These predicates are checked again when the commands requery their state, so a
			// change to IsBusy or ServiceHistoryLoaded enables or disables the buttons.
			NewCommand = new RelayCommand(OnNewCommand, o => !PipettorElement.IsBusy && PipettorElement.ServiceHistoryLoaded);
			// Only entries flagged NewEntry can be deleted, and a null selection yields false
			// through the null-coalescing operator.
			DeleteCommand = new RelayCommand(OnDeleteCommand, o => !PipettorElement.IsBusy && PipettorElement.ServiceHistoryLoaded && (CurrentServiceHistoryItem?.NewEntry ?? false));
			// Upload needs at least one new entry, and every new entry needs non-empty text. For
			// example, with two new entries where one has empty Entry, the command stays disabled.
			UploadCommand = new RelayCommand(OnUploadCommand, o => !PipettorElement.IsBusy && PipettorElement.ServiceHistoryLoaded && ServiceHistoryList.Any(i => i.NewEntry) && ServiceHistoryList.Where(i => i.NewEntry).All(i => i.Entry != string.Empty));
		}

		public RelayCommand RefreshCommand { get; }
		public RelayCommand NewCommand { get; }
		public RelayCommand DeleteCommand { get; }
		public RelayCommand UploadCommand { get; }

		private void PipettorElement_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// This runs for any ServiceHistoryLoaded notification and replaces the whole list, so
			// edits not yet uploaded are lost.
			if (e.PropertyName == "ServiceHistoryLoaded")
			{
				_serviceHistoryList.Clear();
				foreach (var entry in PipettorElement.Pipettor.ServiceHistory)
				{
					_serviceHistoryList.Add(entry);
				}
				OnPropertyChanged(nameof(ServiceHistoryList));
			}
		}

		public BindingList<ServiceHistoryEntry> ServiceHistoryList => _serviceHistoryList;
		public ServiceHistoryEntry CurrentServiceHistoryItem
		{
			get => _currentServiceHistoryItem;
			set => Set(ref _currentServiceHistoryItem, value);
		}

		private void OnUploadCommand(object obj)
		{
			// The pipettor's history is rebuilt in display order, so new entries at the top are
			// written first.
			PipettorElement.Pipettor.ServiceHistory.Clear();
			foreach (var entry in ServiceHistoryList)
			{
				PipettorElement.Pipettor.ServiceHistory.Add(entry);
			}
			PipettorElement.WriteServiceHistory();
		}
		private void OnDeleteCommand(object obj)
		{
			ServiceHistoryList.Remove(CurrentServiceHistoryItem);
		}

		void OnNewCommand(object obj)
		{
			var newEntry = new ServiceHistoryEntry
			{
				Date = DateTime.Now,
				NewEntry = true
			};
			// Inserting at index 0 puts the newest entry first. The backing field is set directly,
			// so both notifications are raised by hand.
			_serviceHistoryList.Insert(0, newEntry);
			_currentServiceHistoryItem = newEntry;

			OnPropertyChanged(nameof(ServiceHistoryList));
			OnPropertyChanged(nameof(CurrentServiceHistoryItem));
		}

		private void OnServiceHistoryRefreshCommand(object obj)
		{
			// Asks before discarding new entries, and Cancel leaves everything unchanged.
			if (ViewModel.ServiceHistoryHasChanged())
			{
				if (Context.Show($"{LanguageManager[LANGUAGE.TEXT.TEXT_ServiceHistoryContainsNewEntriesWhichWillBeLostOnRefresh]}", ApplicationController.ApplicationName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
					return;
			}
			// Resetting the flag first turns off New, Delete and Upload while the history is read
			// again.
			PipettorElement.ServiceHistoryLoaded = false;
			PipettorElement.ReadServiceHistory();
			_serviceHistoryList.Clear();
		}

		/// <summary>
		/// Hosts the WPF view with this view model as its DataContext, as AboutViewModel does.
		/// </summary>
		protected override System.Windows.Forms.Control CreateView()
		{
			// The ElementHost fills its parent and makes this view model the data context of the
			// WPF view.
			return new System.Windows.Forms.Integration.ElementHost
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Child = new ServiceHistoryView { DataContext = this }
			};
		}
	}
}
