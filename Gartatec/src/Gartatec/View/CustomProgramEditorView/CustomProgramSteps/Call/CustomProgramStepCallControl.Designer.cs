using System.ComponentModel;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Call
{
    partial class CustomProgramStepCallControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboCall = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblCall = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // cboCall
            // 
            this.cboCall.DisplayMember = "Text";
            this.cboCall.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCall.FormattingEnabled = true;
            this.cboCall.ItemHeight = 14;
            this.cboCall.Location = new System.Drawing.Point(3, 26);
            this.cboCall.Name = "cboCall";
            this.cboCall.Size = new System.Drawing.Size(173, 20);
            this.cboCall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboCall.TabIndex = 0;
            // 
            // lblCall
            // 
            // 
            // 
            // 
            this.lblCall.BackgroundStyle.Class = "";
            this.lblCall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCall.Location = new System.Drawing.Point(3, 3);
            this.lblCall.Name = "lblCall";
            this.lblCall.Size = new System.Drawing.Size(75, 23);
            this.lblCall.TabIndex = 1;
            this.lblCall.Text = "labelX1";
            // 
            // CustomProgramStepCallControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCall);
            this.Controls.Add(this.cboCall);
            this.Name = "CustomProgramStepCallControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx cboCall;
        private DevComponents.DotNetBar.LabelX lblCall;
    }
}
