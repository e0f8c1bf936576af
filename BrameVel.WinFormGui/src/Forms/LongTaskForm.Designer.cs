namespace BrameVel.WinFormGui.Forms {
   partial class LongTaskForm {
      /// <summary>
      /// Variabile di progettazione necessaria.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Pulire le risorse in uso.
      /// </summary>
      /// <param name="disposing">true se le risorse gestite devono essere eliminate; false in caso contrario.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Codice generato da Progettazione Windows Form

      /// <summary>
      /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
      /// il contenuto del metodo con l'editor di codice.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongTaskForm));
         this.progressBar = new System.Windows.Forms.ProgressBar();
         this.btnAbort = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // progressBar
         // 
         resources.ApplyResources(this.progressBar, "progressBar");
         this.progressBar.Name = "progressBar";
         this.progressBar.Step = 1;
         // 
         // btnAbort
         // 
         resources.ApplyResources(this.btnAbort, "btnAbort");
         this.btnAbort.Name = "btnAbort";
         this.btnAbort.UseVisualStyleBackColor = true;
         this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
         // 
         // LongTaskForm
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ControlBox = false;
         this.Controls.Add(this.btnAbort);
         this.Controls.Add(this.progressBar);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "LongTaskForm";
         this.ShowInTaskbar = false;
         this.ResumeLayout(false);

      }
      #endregion

      private System.Windows.Forms.ProgressBar progressBar;
      private System.Windows.Forms.Button btnAbort;
   }
}
