/*
 * Code-behind for the WPF update entry control; it only loads its markup.
 */
using System.Windows.Controls;

namespace GARTATEC.View.UpdateView
{
    public partial class UpdateItemView : UserControl
    {
        public UpdateItemView()
        {
            InitializeComponent();
        }
    }
}
