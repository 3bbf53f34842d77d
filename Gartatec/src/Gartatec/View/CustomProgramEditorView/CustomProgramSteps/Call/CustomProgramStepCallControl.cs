/*
 * Builds the sub-program selector for a call step: it binds the label to the view model's step
 * name, fills the combo box with the compatible programs, shows the prompt text, wires the
 * selection command, and then preselects the program the step already names.
 */
using DevComponents.DotNetBar.Controls;

using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Call
{
    partial class CustomProgramStepCallControl : UserControl
    {
        public CustomProgramStepCallControl(CustomProgramStepCallControlViewModel dataContext)
        {
            InitializeComponent();

            lblCall.DataBindings.Add("Text", dataContext, "StepName");

            // Overrides the designer's display member, so entries show each program's name.
            cboCall.DisplayMember = nameof(BusinessObject.CustomProgram.CustomProgram.Name);
            cboCall.DataSource = dataContext.AvailableCustomPrograms;
            cboCall.Text = dataContext.DefaultText;
            cboCall.Command = dataContext.SubProgChangedCommand;

            // Preselection needs a non-empty name and a nonzero length; if no listed program
            // matches, the prompt text stays.
            if (dataContext.Step.NameSubProgram != "" && dataContext.Step.StringSize != 0)
            {
                foreach (BusinessObject.CustomProgram.CustomProgram item in dataContext.AvailableCustomPrograms)
                {
                    if (item.Name == dataContext.Step.NameSubProgram)
                    {
                        cboCall.SelectedItem = item;
                        cboCall.Text = item.Name;

                        return;
                    }
                }
            }
        }
    }
}
