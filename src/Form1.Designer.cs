namespace DLL_für_Com_registrieren
{
    partial class Form1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdDLLRegistrieren = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.cmdDeRegistrieren = new System.Windows.Forms.Button();
            this.txtPreset = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdPreset = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdDLLRegistrieren
            // 
            this.cmdDLLRegistrieren.Location = new System.Drawing.Point(12, 12);
            this.cmdDLLRegistrieren.Name = "cmdDLLRegistrieren";
            this.cmdDLLRegistrieren.Size = new System.Drawing.Size(168, 41);
            this.cmdDLLRegistrieren.TabIndex = 0;
            this.cmdDLLRegistrieren.Text = "DLL für COM registrieren...";
            this.cmdDLLRegistrieren.UseVisualStyleBackColor = true;
            this.cmdDLLRegistrieren.Click += new System.EventHandler(this.cmdDLLRegistrieren_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "openFileDialog1";
            // 
            // cmdDeRegistrieren
            // 
            this.cmdDeRegistrieren.Location = new System.Drawing.Point(235, 12);
            this.cmdDeRegistrieren.Name = "cmdDeRegistrieren";
            this.cmdDeRegistrieren.Size = new System.Drawing.Size(168, 41);
            this.cmdDeRegistrieren.TabIndex = 1;
            this.cmdDeRegistrieren.Text = "DLL für COM deregistrieren...";
            this.cmdDeRegistrieren.UseVisualStyleBackColor = true;
            this.cmdDeRegistrieren.Click += new System.EventHandler(this.cmdDeRegistrieren_Click);
            // 
            // txtPreset
            // 
            this.txtPreset.Location = new System.Drawing.Point(6, 19);
            this.txtPreset.Multiline = true;
            this.txtPreset.Name = "txtPreset";
            this.txtPreset.Size = new System.Drawing.Size(256, 75);
            this.txtPreset.TabIndex = 2;
            this.txtPreset.Text = "VellemanUSBDMX.dll\r\nEuroLiteUSBDMX.dll\r\nEuroliteFreeDMXAP.dll";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdPreset);
            this.groupBox1.Controls.Add(this.txtPreset);
            this.groupBox1.Location = new System.Drawing.Point(12, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(391, 100);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preset";
            // 
            // cmdPreset
            // 
            this.cmdPreset.Location = new System.Drawing.Point(268, 19);
            this.cmdPreset.Name = "cmdPreset";
            this.cmdPreset.Size = new System.Drawing.Size(117, 75);
            this.cmdPreset.TabIndex = 3;
            this.cmdPreset.Text = "alle Dateien in Liste registrieren";
            this.cmdPreset.UseVisualStyleBackColor = true;
            this.cmdPreset.Click += new System.EventHandler(this.cmdPreset_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 177);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdDeRegistrieren);
            this.Controls.Add(this.cmdDLLRegistrieren);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "DLL für COM de/registrieren - Max Mustermann [17.02.2017]";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdDLLRegistrieren;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.Button cmdDeRegistrieren;
        private System.Windows.Forms.TextBox txtPreset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdPreset;
    }
}
