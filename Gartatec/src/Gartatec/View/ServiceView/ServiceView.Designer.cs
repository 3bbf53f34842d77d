using System.Windows.Forms.Integration;
using BusinessObject;

namespace GARTATEC.View.ServiceView
{
    partial class ServiceView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ServiceViewModel DataContext { get; set; }
        private ElementHost WpfHost { get; set; }

        #region View

        private void CreateBatchProgrammingView()
        {
            BatchProgrammingView view = new BatchProgrammingView();
            view.DataContext = new BatchProgrammingVM(this.DataContext);
            this.WpfHost.Child = view;
            view.ExitBatchModeEvent += () =>
            {
                CreateServiceView();
            };
        }

        private void CreateServiceView()
        {
            ServiceViewWpf view = new ServiceViewWpf();
            view.DataContext = this.DataContext;
            this.WpfHost.Child = view;
            view.SwitchUIModeEvent += () =>
            {
                CreateBatchProgrammingView();
            };
        }

        #endregion

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ServiceView";
            this.Size = new System.Drawing.Size(738, 583);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
