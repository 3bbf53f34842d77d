/*
 * Fills the update-check panel from an UpdateViewModel. The header labels take their commands from
 * it, each update item's control goes into the table row its entry names, the two link buttons run
 * its commands, and each picture box shows an image property of the view model.
 */
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.UpdateView
{
    /// <inheritdoc />
    internal partial class UpdateView : UserControl
    {
        public UpdateView(UpdateViewModel dataContext)
        {
            // This must run first, because every designer field is null until it has run.
            InitializeComponent();

            lblTitle.Command = dataContext.TitleLabelCommand;
            lblGeneration.Command = dataContext.GenerationHeaderTextCmd;
            lblLatestVersion.Command = dataContext.LatestVersionHeaderTextCmd;

            // Each entry's Value is the tlpUpdate row index. For example, Value 5 puts the item's
            // view in row 5, column 1.
            foreach (var item in dataContext.UpdateItems)
            {
                AddUpdateItemView(item.Key.View, item.Value);
            }

            // The two links run the view model's commands (System.Windows.Input ones) when clicked.
            btnOpenUpdateSummary.Click += (sender, e) => dataContext.UpdateSummaryCommand.Execute(null);
            btnOpenGenerationDescription.Click += (sender, e) => dataContext.GeneralDescriptionCommand.Execute(null);

            // The false argument turns formatting off. DataSourceUpdateMode.Never means the images
            // flow only from the view model to the picture box.
            picGartatec.DataBindings.Add("Image", dataContext, "ImageGartatec", false, DataSourceUpdateMode.Never);
            picPipettesII.DataBindings.Add("Image", dataContext, "ImagePipettesII", false, DataSourceUpdateMode.Never);
            picVoyagerII.DataBindings.Add("Image", dataContext, "ImageVoyagerII", false, DataSourceUpdateMode.Never);
            picViaflo96.DataBindings.Add("Image", dataContext, "ImageViaflo96", false, DataSourceUpdateMode.Never);
            picAssist.DataBindings.Add("Image", dataContext, "ImageAssist", false, DataSourceUpdateMode.Never);
            picAssistPlus.DataBindings.Add("Image", dataContext, "ImageAssistPlus", false, DataSourceUpdateMode.Never);
            picMini96.DataBindings.Add("Image", dataContext, "ImageMini96", false, DataSourceUpdateMode.Never);
            picUpdateSummary.DataBindings.Add("Image", dataContext, "ImageUpdateSummary", false, DataSourceUpdateMode.Never);
            picGenerationDescription.DataBindings.Add("Image", dataContext, "ImageUpdateSummary", false, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Spanning columns 1 to 3 gives the item the rest of its row, beside the icon in column 0.
        /// </summary>
        private void AddUpdateItemView(Control view, int rowIndex)
        {
            view.Margin = new Padding(0);
            view.Anchor = AnchorStyles.Left;
            tlpUpdate.Controls.Add(view, 1, rowIndex);
            tlpUpdate.SetColumnSpan(view, 3);
        }
    }
}
