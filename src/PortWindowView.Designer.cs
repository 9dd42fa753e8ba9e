namespace DalleVia
{
    partial class PortWindowView
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxChoosenPort = new System.Windows.Forms.ComboBox();
            this.labelBaud = new System.Windows.Forms.Label();
            this.comboBox_Baud = new System.Windows.Forms.ComboBox();
            this.butRefresh = new System.Windows.Forms.Button();
            this.butAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(340, 45);
            this.labelMessage.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 65);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port COM";
            // 
            // comboBoxChoosenPort
            // 
            this.comboBoxChoosenPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChoosenPort.Location = new System.Drawing.Point(120, 62);
            this.comboBoxChoosenPort.Name = "comboBoxChoosenPort";
            this.comboBoxChoosenPort.Size = new System.Drawing.Size(140, 21);
            this.comboBoxChoosenPort.TabIndex = 1;
            // 
            // labelBaud
            // 
            this.labelBaud.AutoSize = true;
            this.labelBaud.Location = new System.Drawing.Point(12, 95);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Text = "Prędkość";
            // 
            // comboBox_Baud
            // 
            this.comboBox_Baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Baud.Location = new System.Drawing.Point(120, 92);
            this.comboBox_Baud.Name = "comboBox_Baud";
            this.comboBox_Baud.Size = new System.Drawing.Size(140, 21);
            this.comboBox_Baud.TabIndex = 2;
            // 
            // butRefresh
            // 
            this.butRefresh.Location = new System.Drawing.Point(270, 60);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Size = new System.Drawing.Size(82, 25);
            this.butRefresh.TabIndex = 3;
            this.butRefresh.Text = "Odśwież";
            this.butRefresh.UseVisualStyleBackColor = true;
            this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
            // 
            // butAccept
            // 
            this.butAccept.Location = new System.Drawing.Point(270, 125);
            this.butAccept.Name = "butAccept";
            this.butAccept.Size = new System.Drawing.Size(82, 25);
            this.butAccept.TabIndex = 4;
            this.butAccept.Text = "Akceptuj";
            this.butAccept.UseVisualStyleBackColor = true;
            this.butAccept.Click += new System.EventHandler(this.butAccept_Click);
            // 
            // PortWindowView
            // 
            this.AcceptButton = this.butAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 162);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboBoxChoosenPort);
            this.Controls.Add(this.labelBaud);
            this.Controls.Add(this.comboBox_Baud);
            this.Controls.Add(this.butRefresh);
            this.Controls.Add(this.butAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PortWindowView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór portu COM";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelPort;
        public System.Windows.Forms.ComboBox comboBoxChoosenPort;
        private System.Windows.Forms.Label labelBaud;
        public System.Windows.Forms.ComboBox comboBox_Baud;
        private System.Windows.Forms.Button butRefresh;
        private System.Windows.Forms.Button butAccept;
    }
}
