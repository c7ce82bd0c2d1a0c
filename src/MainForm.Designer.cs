namespace SelroTro.WeryfikacjaStanowLokalizacji
{
    partial class MainForm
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
            this.branchLabel = new System.Windows.Forms.Label();
            this.branchComboBox = new System.Windows.Forms.ComboBox();
            this.warehouseLabel = new System.Windows.Forms.Label();
            this.warehouseComboBox = new System.Windows.Forms.ComboBox();
            this.localisationLabel = new System.Windows.Forms.Label();
            this.localisationComboBox = new System.Windows.Forms.ComboBox();
            this.verifyButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.wholeWarehouseRadioButton = new System.Windows.Forms.RadioButton();
            this.localisationRadioButton = new System.Windows.Forms.RadioButton();
            this.articlesWithoutLocalisationsRadioButton = new System.Windows.Forms.RadioButton();
            this.messageLabel = new System.Windows.Forms.Label();
            this.treeList = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.SuspendLayout();
            // 
            // branchLabel
            // 
            this.branchLabel.AutoSize = true;
            this.branchLabel.Location = new System.Drawing.Point(12, 15);
            this.branchLabel.Name = "branchLabel";
            this.branchLabel.Text = "Oddział:";
            // 
            // branchComboBox
            // 
            this.branchComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.branchComboBox.Location = new System.Drawing.Point(75, 12);
            this.branchComboBox.Name = "branchComboBox";
            this.branchComboBox.Size = new System.Drawing.Size(150, 21);
            this.branchComboBox.TabIndex = 0;
            this.branchComboBox.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // warehouseLabel
            // 
            this.warehouseLabel.AutoSize = true;
            this.warehouseLabel.Location = new System.Drawing.Point(240, 15);
            this.warehouseLabel.Name = "warehouseLabel";
            this.warehouseLabel.Text = "Magazyn:";
            // 
            // warehouseComboBox
            // 
            this.warehouseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.warehouseComboBox.Location = new System.Drawing.Point(310, 12);
            this.warehouseComboBox.Name = "warehouseComboBox";
            this.warehouseComboBox.Size = new System.Drawing.Size(100, 21);
            this.warehouseComboBox.TabIndex = 1;
            this.warehouseComboBox.SelectedIndexChanged += new System.EventHandler(this.WarehouseComboBox_SelectedIndexChanged);
            // 
            // localisationLabel
            // 
            this.localisationLabel.AutoSize = true;
            this.localisationLabel.Location = new System.Drawing.Point(425, 15);
            this.localisationLabel.Name = "localisationLabel";
            this.localisationLabel.Text = "Lokalizacja:";
            // 
            // localisationComboBox
            // 
            this.localisationComboBox.Location = new System.Drawing.Point(505, 12);
            this.localisationComboBox.Name = "localisationComboBox";
            this.localisationComboBox.Size = new System.Drawing.Size(110, 21);
            this.localisationComboBox.TabIndex = 2;
            // 
            // verifyButton
            // 
            this.verifyButton.Location = new System.Drawing.Point(630, 10);
            this.verifyButton.Name = "verifyButton";
            this.verifyButton.Size = new System.Drawing.Size(100, 25);
            this.verifyButton.TabIndex = 3;
            this.verifyButton.Text = "Weryfikuj";
            this.verifyButton.Click += new System.EventHandler(this.VerifyButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(740, 10);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(120, 25);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "Zapisz do pliku";
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // wholeWarehouseRadioButton
            // 
            this.wholeWarehouseRadioButton.AutoSize = true;
            this.wholeWarehouseRadioButton.Location = new System.Drawing.Point(12, 45);
            this.wholeWarehouseRadioButton.Name = "wholeWarehouseRadioButton";
            this.wholeWarehouseRadioButton.TabIndex = 5;
            this.wholeWarehouseRadioButton.Text = "Cały magazyn";
            this.wholeWarehouseRadioButton.CheckedChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // localisationRadioButton
            // 
            this.localisationRadioButton.AutoSize = true;
            this.localisationRadioButton.Location = new System.Drawing.Point(130, 45);
            this.localisationRadioButton.Name = "localisationRadioButton";
            this.localisationRadioButton.TabIndex = 6;
            this.localisationRadioButton.Text = "Lokalizacja";
            this.localisationRadioButton.CheckedChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // articlesWithoutLocalisationsRadioButton
            // 
            this.articlesWithoutLocalisationsRadioButton.AutoSize = true;
            this.articlesWithoutLocalisationsRadioButton.Location = new System.Drawing.Point(240, 45);
            this.articlesWithoutLocalisationsRadioButton.Name = "articlesWithoutLocalisationsRadioButton";
            this.articlesWithoutLocalisationsRadioButton.TabIndex = 7;
            this.articlesWithoutLocalisationsRadioButton.Text = "Artykuły bez lokalizacji";
            this.articlesWithoutLocalisationsRadioButton.CheckedChanged += new System.EventHandler(this.Selection_Changed);
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.messageLabel.Location = new System.Drawing.Point(430, 47);
            this.messageLabel.Name = "messageLabel";
            // 
            // treeList
            // 
            this.treeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList.Location = new System.Drawing.Point(0, 75);
            this.treeList.Name = "treeList";
            this.treeList.Size = new System.Drawing.Size(900, 425);
            this.treeList.TabIndex = 8;
            this.treeList.BeforeExpand += new System.EventHandler<SelroTro.Komponenty.TreeList.ContainerListViewEventArgs>(this.TreeList_BeforeExpand);
            this.treeList.DoubleClick += new System.EventHandler(this.TreeList_DoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.branchLabel);
            this.Controls.Add(this.branchComboBox);
            this.Controls.Add(this.warehouseLabel);
            this.Controls.Add(this.warehouseComboBox);
            this.Controls.Add(this.localisationLabel);
            this.Controls.Add(this.localisationComboBox);
            this.Controls.Add(this.verifyButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.wholeWarehouseRadioButton);
            this.Controls.Add(this.localisationRadioButton);
            this.Controls.Add(this.articlesWithoutLocalisationsRadioButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.treeList);
            this.Name = "MainForm";
            this.Text = "Weryfikacja stanów lokalizacji";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label branchLabel;
        internal System.Windows.Forms.ComboBox branchComboBox;
        private System.Windows.Forms.Label warehouseLabel;
        internal System.Windows.Forms.ComboBox warehouseComboBox;
        private System.Windows.Forms.Label localisationLabel;
        internal System.Windows.Forms.ComboBox localisationComboBox;
        internal System.Windows.Forms.Button verifyButton;
        private System.Windows.Forms.Button saveButton;
        internal System.Windows.Forms.RadioButton wholeWarehouseRadioButton;
        internal System.Windows.Forms.RadioButton localisationRadioButton;
        internal System.Windows.Forms.RadioButton articlesWithoutLocalisationsRadioButton;
        internal System.Windows.Forms.Label messageLabel;
        internal SelroTro.Komponenty.TreeList.ContainerListView treeList;
    }
}
