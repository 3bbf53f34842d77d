namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.TipAlign2Strengths
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;

    public class CustomProgramStepTipAlign2StrengthsControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tlpControl;
        private LabelX lblPositionA;
        private LabelX lblPositionB;
        private LabelX lblColumnDetents;
        private LabelX lblAlignmentStrengthA;
        private IntegerInput iiAlignmentStrengthA;
        private FlowLayoutPanel flpPositionA;
        private CheckBoxX rbtnPositionAOn;
        private CheckBoxX rbtnPositionAOff;
        private FlowLayoutPanel flpPositionB;
        private CheckBoxX rbtnPositionBOn;
        private CheckBoxX rbtnPositionBOff;
        private FlowLayoutPanel flpColumnDetent;
        private CheckBoxX rbtnColumnDetentA;
        private CheckBoxX rbtnColumnDetentB;
        private CheckBoxX rbtnColumnDetentsOff;
        private IntegerInput iiAlignmentStrengthB;
        private LabelX lblAlignmentStrengthB;
        #endregion

        public CustomProgramStepTipAlign2StrengthsControl(CustomProgramStepTipAlign2StrengthsControlViewModel dataContext)
        {
            this.InitializeComponent();

            this.lblPositionA.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionAText"));
            this.rbtnPositionAOn.Command = dataContext.SwitchPositionAOnCommand;
            this.rbtnPositionAOff.Command = dataContext.SwitchPositionAOffCommand;
            
            this.lblPositionB.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "PositionBText"));
            this.rbtnPositionBOn.Command = dataContext.SwitchPositionBOnCommand;
            this.rbtnPositionBOff.Command = dataContext.SwitchPositionBOffCommand;

            this.lblColumnDetents.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "ColumnDetentText"));
            this.rbtnColumnDetentA.Command = dataContext.SwitchColumnDetentACommand;
            this.rbtnColumnDetentB.Command = dataContext.SwitchColumnDetentBCommand;
            this.rbtnColumnDetentsOff.Command = dataContext.SwitchColumnDetentOffCommand;

            this.lblAlignmentStrengthA.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "AlignmentStrengthAText"));
            this.lblAlignmentStrengthB.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "AlignmentStrengthBText"));

            this.iiAlignmentStrengthA.DataBindings.Add(new System.Windows.Forms.Binding("Value", dataContext, "Step.AlignmentStrengthA") 
            { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });

            this.iiAlignmentStrengthA.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", dataContext, "Step.MinAlignmentStrengthA") 
            { DataSourceUpdateMode = DataSourceUpdateMode.Never });

            this.iiAlignmentStrengthA.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", dataContext, "Step.MaxAlignmentStrengthA") 
            { DataSourceUpdateMode = DataSourceUpdateMode.Never });

            this.iiAlignmentStrengthB.DataBindings.Add(new System.Windows.Forms.Binding("Value", dataContext, "Step.AlignmentStrengthB")
            { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });

            this.iiAlignmentStrengthB.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", dataContext, "Step.MinAlignmentStrengthB")
            { DataSourceUpdateMode = DataSourceUpdateMode.Never });

            this.iiAlignmentStrengthB.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", dataContext, "Step.MaxAlignmentStrengthB")
            { DataSourceUpdateMode = DataSourceUpdateMode.Never });
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.iiAlignmentStrengthB = new DevComponents.Editors.IntegerInput();
            this.lblAlignmentStrengthB = new DevComponents.DotNetBar.LabelX();
            this.lblPositionB = new DevComponents.DotNetBar.LabelX();
            this.lblColumnDetents = new DevComponents.DotNetBar.LabelX();
            this.lblAlignmentStrengthA = new DevComponents.DotNetBar.LabelX();
            this.iiAlignmentStrengthA = new DevComponents.Editors.IntegerInput();
            this.flpPositionA = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnPositionAOn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnPositionAOff = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.flpPositionB = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnPositionBOn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnPositionBOff = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPositionA = new DevComponents.DotNetBar.LabelX();
            this.flpColumnDetent = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnColumnDetentA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnColumnDetentB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnColumnDetentsOff = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlignmentStrengthB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlignmentStrengthA)).BeginInit();
            this.flpPositionA.SuspendLayout();
            this.flpPositionB.SuspendLayout();
            this.flpColumnDetent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpControl
            // 
            this.tlpControl.AutoSize = true;
            this.tlpControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpControl.ColumnCount = 2;
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.Controls.Add(this.iiAlignmentStrengthB, 1, 4);
            this.tlpControl.Controls.Add(this.lblAlignmentStrengthB, 0, 4);
            this.tlpControl.Controls.Add(this.lblPositionB, 0, 3);
            this.tlpControl.Controls.Add(this.lblColumnDetents, 0, 6);
            this.tlpControl.Controls.Add(this.lblAlignmentStrengthA, 0, 2);
            this.tlpControl.Controls.Add(this.iiAlignmentStrengthA, 1, 2);
            this.tlpControl.Controls.Add(this.flpPositionA, 1, 1);
            this.tlpControl.Controls.Add(this.flpPositionB, 1, 3);
            this.tlpControl.Controls.Add(this.lblPositionA, 0, 1);
            this.tlpControl.Controls.Add(this.flpColumnDetent, 1, 7);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 11;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 6;
            // 
            // iiAlignmentStrengthB
            // 
            this.iiAlignmentStrengthB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.iiAlignmentStrengthB.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiAlignmentStrengthB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAlignmentStrengthB.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAlignmentStrengthB.Location = new System.Drawing.Point(163, 76);
            this.iiAlignmentStrengthB.MaxValue = 3;
            this.iiAlignmentStrengthB.MinValue = 1;
            this.iiAlignmentStrengthB.Name = "iiAlignmentStrengthB";
            this.iiAlignmentStrengthB.ShowUpDown = true;
            this.iiAlignmentStrengthB.Size = new System.Drawing.Size(39, 21);
            this.iiAlignmentStrengthB.TabIndex = 9;
            this.iiAlignmentStrengthB.Value = 1;
            // 
            // lblAlignmentStrengthB
            // 
            this.lblAlignmentStrengthB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAlignmentStrengthB.AutoSize = true;
            this.lblAlignmentStrengthB.BackgroundStyle.Class = "";
            this.lblAlignmentStrengthB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAlignmentStrengthB.Location = new System.Drawing.Point(3, 78);
            this.lblAlignmentStrengthB.Name = "lblAlignmentStrengthB";
            this.lblAlignmentStrengthB.Size = new System.Drawing.Size(105, 16);
            this.lblAlignmentStrengthB.TabIndex = 8;
            this.lblAlignmentStrengthB.Text = "Alignment Strength";
            // 
            // lblPositionB
            // 
            this.lblPositionB.AutoSize = true;
            this.lblPositionB.BackgroundStyle.Class = "";
            this.lblPositionB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositionB.Location = new System.Drawing.Point(3, 54);
            this.lblPositionB.Name = "lblPositionB";
            this.lblPositionB.Size = new System.Drawing.Size(57, 16);
            this.lblPositionB.TabIndex = 1;
            this.lblPositionB.Text = "Position B";
            // 
            // lblColumnDetents
            // 
            this.lblColumnDetents.AutoSize = true;
            this.lblColumnDetents.BackgroundStyle.Class = "";
            this.lblColumnDetents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumnDetents.Location = new System.Drawing.Point(3, 108);
            this.lblColumnDetents.Name = "lblColumnDetents";
            this.lblColumnDetents.Size = new System.Drawing.Size(89, 16);
            this.lblColumnDetents.TabIndex = 2;
            this.lblColumnDetents.Text = "Column Detents";
            // 
            // lblAlignmentStrengthA
            // 
            this.lblAlignmentStrengthA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAlignmentStrengthA.AutoSize = true;
            this.lblAlignmentStrengthA.BackgroundStyle.Class = "";
            this.lblAlignmentStrengthA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAlignmentStrengthA.Location = new System.Drawing.Point(3, 29);
            this.lblAlignmentStrengthA.Name = "lblAlignmentStrengthA";
            this.lblAlignmentStrengthA.Size = new System.Drawing.Size(105, 16);
            this.lblAlignmentStrengthA.TabIndex = 3;
            this.lblAlignmentStrengthA.Text = "Alignment Strength";
            // 
            // iiAlignmentStrengthA
            // 
            this.iiAlignmentStrengthA.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.iiAlignmentStrengthA.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiAlignmentStrengthA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAlignmentStrengthA.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAlignmentStrengthA.Location = new System.Drawing.Point(163, 27);
            this.iiAlignmentStrengthA.MaxValue = 3;
            this.iiAlignmentStrengthA.MinValue = 1;
            this.iiAlignmentStrengthA.Name = "iiAlignmentStrengthA";
            this.iiAlignmentStrengthA.ShowUpDown = true;
            this.iiAlignmentStrengthA.Size = new System.Drawing.Size(39, 21);
            this.iiAlignmentStrengthA.TabIndex = 4;
            this.iiAlignmentStrengthA.Value = 1;
            // 
            // flpPositionA
            // 
            this.flpPositionA.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpPositionA.Controls.Add(this.rbtnPositionAOn);
            this.flpPositionA.Controls.Add(this.rbtnPositionAOff);
            this.flpPositionA.Location = new System.Drawing.Point(110, 3);
            this.flpPositionA.Margin = new System.Windows.Forms.Padding(0);
            this.flpPositionA.Name = "flpPositionA";
            this.flpPositionA.Size = new System.Drawing.Size(95, 19);
            this.flpPositionA.TabIndex = 5;
            // 
            // rbtnPositionAOn
            // 
            this.rbtnPositionAOn.AutoSize = true;
            this.rbtnPositionAOn.BackgroundStyle.Class = "";
            this.rbtnPositionAOn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnPositionAOn.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnPositionAOn.Location = new System.Drawing.Point(3, 3);
            this.rbtnPositionAOn.Name = "rbtnPositionAOn";
            this.rbtnPositionAOn.Size = new System.Drawing.Size(39, 16);
            this.rbtnPositionAOn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnPositionAOn.TabIndex = 1;
            this.rbtnPositionAOn.Text = "On";
            // 
            // rbtnPositionAOff
            // 
            this.rbtnPositionAOff.AutoSize = true;
            this.rbtnPositionAOff.BackgroundStyle.Class = "";
            this.rbtnPositionAOff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnPositionAOff.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnPositionAOff.Checked = true;
            this.rbtnPositionAOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtnPositionAOff.CheckValue = "Y";
            this.rbtnPositionAOff.Location = new System.Drawing.Point(48, 3);
            this.rbtnPositionAOff.Name = "rbtnPositionAOff";
            this.rbtnPositionAOff.Size = new System.Drawing.Size(39, 16);
            this.rbtnPositionAOff.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnPositionAOff.TabIndex = 0;
            this.rbtnPositionAOff.Text = "Off";
            // 
            // flpPositionB
            // 
            this.flpPositionB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpPositionB.Controls.Add(this.rbtnPositionBOn);
            this.flpPositionB.Controls.Add(this.rbtnPositionBOff);
            this.flpPositionB.Location = new System.Drawing.Point(110, 52);
            this.flpPositionB.Margin = new System.Windows.Forms.Padding(0);
            this.flpPositionB.Name = "flpPositionB";
            this.flpPositionB.Size = new System.Drawing.Size(95, 19);
            this.flpPositionB.TabIndex = 6;
            // 
            // rbtnPositionBOn
            // 
            this.rbtnPositionBOn.AutoSize = true;
            this.rbtnPositionBOn.BackgroundStyle.Class = "";
            this.rbtnPositionBOn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnPositionBOn.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnPositionBOn.Location = new System.Drawing.Point(3, 3);
            this.rbtnPositionBOn.Name = "rbtnPositionBOn";
            this.rbtnPositionBOn.Size = new System.Drawing.Size(39, 16);
            this.rbtnPositionBOn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnPositionBOn.TabIndex = 1;
            this.rbtnPositionBOn.Text = "On";
            // 
            // rbtnPositionBOff
            // 
            this.rbtnPositionBOff.AutoSize = true;
            this.rbtnPositionBOff.BackgroundStyle.Class = "";
            this.rbtnPositionBOff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnPositionBOff.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnPositionBOff.Checked = true;
            this.rbtnPositionBOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtnPositionBOff.CheckValue = "Y";
            this.rbtnPositionBOff.Location = new System.Drawing.Point(48, 3);
            this.rbtnPositionBOff.Name = "rbtnPositionBOff";
            this.rbtnPositionBOff.Size = new System.Drawing.Size(39, 16);
            this.rbtnPositionBOff.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnPositionBOff.TabIndex = 0;
            this.rbtnPositionBOff.Text = "Off";
            // 
            // lblPositionA
            // 
            this.lblPositionA.AutoSize = true;
            this.lblPositionA.BackgroundStyle.Class = "";
            this.lblPositionA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositionA.Location = new System.Drawing.Point(3, 5);
            this.lblPositionA.Name = "lblPositionA";
            this.lblPositionA.Size = new System.Drawing.Size(57, 16);
            this.lblPositionA.TabIndex = 0;
            this.lblPositionA.Text = "Position A";
            // 
            // flpColumnDetent
            // 
            this.flpColumnDetent.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flpColumnDetent.Controls.Add(this.rbtnColumnDetentA);
            this.flpColumnDetent.Controls.Add(this.rbtnColumnDetentB);
            this.flpColumnDetent.Controls.Add(this.rbtnColumnDetentsOff);
            this.flpColumnDetent.Location = new System.Drawing.Point(70, 127);
            this.flpColumnDetent.Margin = new System.Windows.Forms.Padding(0);
            this.flpColumnDetent.Name = "flpColumnDetent";
            this.flpColumnDetent.Size = new System.Drawing.Size(135, 19);
            this.flpColumnDetent.TabIndex = 7;
            // 
            // rbtnColumnDetentA
            // 
            this.rbtnColumnDetentA.AutoSize = true;
            this.rbtnColumnDetentA.BackgroundStyle.Class = "";
            this.rbtnColumnDetentA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnColumnDetentA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnColumnDetentA.Location = new System.Drawing.Point(3, 3);
            this.rbtnColumnDetentA.Name = "rbtnColumnDetentA";
            this.rbtnColumnDetentA.Size = new System.Drawing.Size(31, 16);
            this.rbtnColumnDetentA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnColumnDetentA.TabIndex = 1;
            this.rbtnColumnDetentA.Text = "A";
            // 
            // rbtnColumnDetentB
            // 
            this.rbtnColumnDetentB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rbtnColumnDetentB.AutoSize = true;
            this.rbtnColumnDetentB.BackgroundStyle.Class = "";
            this.rbtnColumnDetentB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnColumnDetentB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnColumnDetentB.Location = new System.Drawing.Point(43, 3);
            this.rbtnColumnDetentB.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.rbtnColumnDetentB.Name = "rbtnColumnDetentB";
            this.rbtnColumnDetentB.Size = new System.Drawing.Size(31, 16);
            this.rbtnColumnDetentB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnColumnDetentB.TabIndex = 0;
            this.rbtnColumnDetentB.Text = "B";
            // 
            // rbtnColumnDetentsOff
            // 
            this.rbtnColumnDetentsOff.AutoSize = true;
            this.rbtnColumnDetentsOff.BackgroundStyle.Class = "";
            this.rbtnColumnDetentsOff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnColumnDetentsOff.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnColumnDetentsOff.Checked = true;
            this.rbtnColumnDetentsOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtnColumnDetentsOff.CheckValue = "Y";
            this.rbtnColumnDetentsOff.Location = new System.Drawing.Point(88, 3);
            this.rbtnColumnDetentsOff.Margin = new System.Windows.Forms.Padding(11, 3, 3, 3);
            this.rbtnColumnDetentsOff.Name = "rbtnColumnDetentsOff";
            this.rbtnColumnDetentsOff.Size = new System.Drawing.Size(39, 16);
            this.rbtnColumnDetentsOff.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnColumnDetentsOff.TabIndex = 2;
            this.rbtnColumnDetentsOff.Text = "Off";
            // 
            // CustomProgramStepTipAlign2StrengthsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepTipAlign2StrengthsControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlignmentStrengthB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAlignmentStrengthA)).EndInit();
            this.flpPositionA.ResumeLayout(false);
            this.flpPositionA.PerformLayout();
            this.flpPositionB.ResumeLayout(false);
            this.flpPositionB.PerformLayout();
            this.flpColumnDetent.ResumeLayout(false);
            this.flpColumnDetent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
