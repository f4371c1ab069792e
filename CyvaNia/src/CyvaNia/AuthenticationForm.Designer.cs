using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace CyvaNia {
    internal partial class AuthenticationForm {
        /// <summary>
        /// A szükséges tervezőváltozó.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A használt erőforrások felszabadítása.
        /// </summary>
        /// <param name="disposing">igaz, ha felügyelt erőforrást kell elengedni; különben hamis.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows űrlap-tervező által generált kód

        private ProgressBar progressBar1;

        /// <summary>
        /// Designer támogatáshoz szükséges metódus - ne ezt a metódust
        /// módosítsa a kódszerkesztő segítségével.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AuthenticationForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(202, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Value = 50;
            // 
            // AuthenticationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(217, 42);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AuthenticationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Hitelesítés";
            this.Shown += new System.EventHandler(this.AuthenticationForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
