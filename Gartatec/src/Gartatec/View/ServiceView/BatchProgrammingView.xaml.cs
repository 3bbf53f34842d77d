/*
 * WPF view for batch programming whose Exit button deactivates the bound view model, then raises
 * ExitBatchModeEvent so the host can swap views.
 */
#region Using Directives

using System.Windows;

#endregion

namespace GARTATEC.View.ServiceView
{
    /// <summary>
    /// Interaction logic for BatchProgrammingView.xaml
    /// </summary>
    public partial class BatchProgrammingView
    {


        public event ExitBatchMode ExitBatchModeEvent;

        public BatchProgrammingView()
        {
            this.InitializeComponent();
        }

        private void Exit_Clicked(object sender, RoutedEventArgs e)
        {
            // Deactivate's cancel result is not read; the exit event is raised either way.
            var cancel = false;
            (this.DataContext as ViewModel)?.Deactivate(ref cancel);
            ExitBatchModeEvent?.Invoke();
        }
    }
}
