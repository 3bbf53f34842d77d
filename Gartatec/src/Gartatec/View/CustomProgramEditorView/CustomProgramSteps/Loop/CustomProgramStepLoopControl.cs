/*
 * Builds the editing panel for a loop step, with two labelled integer inputs: one for the step to
 * jump back to and one for the number of loops. The constructor lays out the child controls first
 * through InitializeComponent. It then binds the label texts to the view model's localized
 * strings, and binds each input's value and limits to the wrapped step. InitializeComponent has to
 * run before any binding is added.
 */
using DevComponents.Editors;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Loop
{
    class CustomProgramStepLoopControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblLoopToStep;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.DotNetBar.LabelX lblLoopCount;
        private DevComponents.Editors.IntegerInput iiLoopToStep;
        private DevComponents.Editors.IntegerInput iiLoopCount;

        public CustomProgramStepLoopControl(CustomProgramStepLoopControlViewModel dataContext)
        {
            InitializeComponent();

            this.lblLoopToStep.DataBindings.Add("Text", dataContext, "LoopToStepText");
            this.lblLoopCount.DataBindings.Add("Text", dataContext, "LoopCountText");

            // Paths like Step.LoopToStep reach through the view model's Step property into the
            // step object. OnPropertyChanged writes each edit back to the step as soon as the
            // input's value changes, rather than waiting for validation.
            this.iiLoopToStep.DataBindings.Add(new Binding("Value", dataContext, "Step.LoopToStep")
            {
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
                FormattingEnabled = true
            });
            // The limits are only read from the step, and Never keeps the input from writing its
            // MinValue or MaxValue back.
            this.iiLoopToStep.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinLoopToStepValue")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.iiLoopToStep.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxLoopToStepValue")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.iiLoopCount.DataBindings.Add(new Binding("Value", dataContext, "Step.LoopCount")
            {
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
                FormattingEnabled = true
            });
            this.iiLoopCount.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinLoopCount")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
            this.iiLoopCount.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxLoopCount")
            {
                FormattingEnabled = true,
                DataSourceUpdateMode = DataSourceUpdateMode.Never
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows 0, 2 and 4 have zero absolute height, so the labels sit in rows 1 and 3 of the
        /// percent-wide first column and the inputs sit in the auto-sized second column.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLoopToStep = new DevComponents.DotNetBar.LabelX();
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblLoopCount = new DevComponents.DotNetBar.LabelX();
            this.iiLoopToStep = new DevComponents.Editors.IntegerInput();
            this.iiLoopCount = new DevComponents.Editors.IntegerInput();
            this.tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoopToStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoopCount)).BeginInit();
            this.SuspendLayout();

            this.lblLoopToStep.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLoopToStep.AutoSize = true;
            this.lblLoopToStep.BackgroundStyle.Class = "";
            this.lblLoopToStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoopToStep.Location = new System.Drawing.Point(3, 5);
            this.lblLoopToStep.Name = "lblLoopToStep";
            this.lblLoopToStep.Size = new System.Drawing.Size(72, 16);
            this.lblLoopToStep.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblLoopToStep.TabIndex = 7;
            this.lblLoopToStep.Text = "Loop to step:";

            this.tlpControl.ColumnCount = 2;
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.Controls.Add(this.lblLoopToStep, 0, 1);
            this.tlpControl.Controls.Add(this.lblLoopCount, 0, 3);
            this.tlpControl.Controls.Add(this.iiLoopToStep, 1, 1);
            this.tlpControl.Controls.Add(this.iiLoopCount, 1, 3);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 5;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 9;

            this.lblLoopCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLoopCount.AutoSize = true;
            this.lblLoopCount.BackgroundStyle.Class = "";
            this.lblLoopCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoopCount.Location = new System.Drawing.Point(3, 32);
            this.lblLoopCount.Name = "lblLoopCount";
            this.lblLoopCount.Size = new System.Drawing.Size(94, 16);
            this.lblLoopCount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblLoopCount.TabIndex = 7;
            this.lblLoopCount.Text = "Number of loops:";
            this.lblLoopCount.WordWrap = true;

            this.iiLoopToStep.AutoOverwrite = true;
            this.iiLoopToStep.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLoopToStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLoopToStep.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLoopToStep.Location = new System.Drawing.Point(152, 3);
            this.iiLoopToStep.Name = "iiLoopToStep";
            this.iiLoopToStep.ShowUpDown = true;
            this.iiLoopToStep.Size = new System.Drawing.Size(50, 21);
            this.iiLoopToStep.TabIndex = 9;

            this.iiLoopCount.AutoOverwrite = true;
            this.iiLoopCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLoopCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLoopCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLoopCount.Location = new System.Drawing.Point(152, 30);
            this.iiLoopCount.Name = "iiLoopCount";
            this.iiLoopCount.ShowUpDown = true;
            this.iiLoopCount.Size = new System.Drawing.Size(50, 21);
            this.iiLoopCount.TabIndex = 9;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepLoopControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoopToStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoopCount)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
