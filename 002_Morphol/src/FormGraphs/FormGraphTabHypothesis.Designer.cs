namespace Morphol.FormGraphs {
    partial class FormGraphTabHypothesis {
        private System.Windows.Forms.Panel panelToolBar;
        private System.Windows.Forms.Button buttonZoomPlus;
        private System.Windows.Forms.Button buttonZoomMinus;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ImageList imageListToolBar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolBarButton toolBarButtonView;
        private System.Windows.Forms.ToolBarButton toolBarButtonExport;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
        private System.Windows.Forms.ToolBarButton toolBarButtonImportExcel;
        private System.Windows.Forms.ToolBarButton toolBarExportWord;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Data.DataView dataView;
        private System.Windows.Forms.ToolBar toolBar2;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ToolBarButton toolBarButtonExclusion;
        private System.Windows.Forms.ToolBarButton toolBarButtonKept;
        private System.Windows.Forms.ToolBarButton toolBarButtonExportExcel;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ToolBarButton toolBarButtonPreference;
        private System.Windows.Forms.ComboBox comboBoxListConstraints;
        private System.Windows.Forms.ToolBarButton toolBarSeizing;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button button1;

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphTabHypothesis));
            this.dataGrid = new System.Windows.Forms.DataGrid();
            this.dataView = new System.Data.DataView();
            this._dataTable = new System.Data.DataTable();
            this.panelToolBar = new System.Windows.Forms.Panel();
            this.buttonZoomMinus = new System.Windows.Forms.Button();
            this.buttonZoomPlus = new System.Windows.Forms.Button();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarExportWord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonImportExcel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.toolBarSeizing = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPreference = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExclusion = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonKept = new System.Windows.Forms.ToolBarButton();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxListConstraints = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
            this.panelToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 362);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(687, 16);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowSorting = false;
            this.dataGrid.AlternatingBackColor = System.Drawing.Color.White;
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.BackColor = System.Drawing.Color.White;
            this.dataGrid.DataMember = "";
            this.dataGrid.DataSource = this.dataView;
            this.dataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGrid.GridLineColor = System.Drawing.Color.Black;
            this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dataGrid.Location = new System.Drawing.Point(0, 64);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.PreferredColumnWidth = 100;
            this.dataGrid.Size = new System.Drawing.Size(687, 264);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseDown);
            // 
            // dataView
            // 
            this.dataView.AllowDelete = false;
            this.dataView.AllowNew = false;
            this.dataView.Table = this._dataTable;
            // 
            // _dataTable
            // 
            this._dataTable.TableName = "dataMatrix";
            // 
            // panelToolBar
            // 
            this.panelToolBar.Controls.Add(this.buttonZoomMinus);
            this.panelToolBar.Controls.Add(this.buttonZoomPlus);
            this.panelToolBar.Controls.Add(this.toolBar1);
            this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolBar.Location = new System.Drawing.Point(0, 0);
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = new System.Drawing.Size(687, 32);
            this.panelToolBar.TabIndex = 1;
            // 
            // buttonZoomMinus
            // 
            this.buttonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomMinus.Image")));
            this.buttonZoomMinus.Location = new System.Drawing.Point(604, 5);
            this.buttonZoomMinus.Name = "buttonZoomMinus";
            this.buttonZoomMinus.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonZoomMinus, "Réduire le zoom");
            this.buttonZoomMinus.Click += new System.EventHandler(this.buttonZoomMinus_Click);
            // 
            // buttonZoomPlus
            // 
            this.buttonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomPlus.Image")));
            this.buttonZoomPlus.Location = new System.Drawing.Point(528, 5);
            this.buttonZoomPlus.Name = "buttonZoomPlus";
            this.buttonZoomPlus.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonZoomPlus, "Augmenter le zoom");
            this.buttonZoomPlus.Click += new System.EventHandler(this.buttonZoomPlus_Click);
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                this.toolBarButtonView,
                this.toolBarButtonExport,
                this.toolBarExportWord,
                this.toolBarButtonExportExcel,
                this.toolBarButtonImportExcel,
                this.toolBarButtonPrint});
            this.toolBar1.ButtonSize = new System.Drawing.Size(33, 25);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageListToolBar;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(687, 31);
            this.toolBar1.TabIndex = 24;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButtonView
            // 
            this.toolBarButtonView.ImageIndex = 0;
            this.toolBarButtonView.Tag = "toolBarButtonView";
            this.toolBarButtonView.ToolTipText = "Paramètres d'affichage...";
            // 
            // toolBarButtonExport
            // 
            this.toolBarButtonExport.ImageIndex = 1;
            this.toolBarButtonExport.Tag = "toolBarButtonExport";
            this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
            // 
            // toolBarExportWord
            // 
            this.toolBarExportWord.ImageIndex = 2;
            this.toolBarExportWord.Tag = "toolBarButtonExportWord";
            this.toolBarExportWord.ToolTipText = "Exporter vers Word";
            // 
            // toolBarButtonExportExcel
            // 
            this.toolBarButtonExportExcel.ImageIndex = 3;
            this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
            this.toolBarButtonExportExcel.ToolTipText = "Exporter vers Excel";
            // 
            // toolBarButtonImportExcel
            // 
            this.toolBarButtonImportExcel.ImageIndex = 4;
            this.toolBarButtonImportExcel.Tag = "toolBarButtonImportExcel";
            this.toolBarButtonImportExcel.ToolTipText = "Importer depuis Excel...";
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 5;
            this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
            this.toolBarButtonPrint.ToolTipText = "Imprimer";
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.OriginAtMargins = true;
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                this.toolBarSeizing,
                this.toolBarButtonPreference,
                this.toolBarButtonExclusion,
                this.toolBarButtonKept});
            this.toolBar2.ButtonSize = new System.Drawing.Size(33, 25);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageListToolBar;
            this.toolBar2.Location = new System.Drawing.Point(0, 32);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(687, 28);
            this.toolBar2.TabIndex = 8;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarSeizing
            // 
            this.toolBarSeizing.ImageIndex = 6;
            this.toolBarSeizing.Pushed = true;
            this.toolBarSeizing.Tag = "toolBarButtonSeizing";
            this.toolBarSeizing.ToolTipText = "Mode de saisie des hypothèses";
            // 
            // toolBarButtonPreference
            // 
            this.toolBarButtonPreference.ImageIndex = 7;
            this.toolBarButtonPreference.Tag = "toolBarButtonPreference";
            this.toolBarButtonPreference.ToolTipText = "Mode de définition des contraintes de préférences";
            // 
            // toolBarButtonExclusion
            // 
            this.toolBarButtonExclusion.ImageIndex = 8;
            this.toolBarButtonExclusion.Tag = "toolBarButtonExclusion";
            this.toolBarButtonExclusion.ToolTipText = "Mode de définition des contraintes d'exclusions";
            // 
            // toolBarButtonKept
            // 
            this.toolBarButtonKept.ImageIndex = 9;
            this.toolBarButtonKept.Tag = "toolBarButtonKept";
            this.toolBarButtonKept.ToolTipText = "Mode de définition des scénarios pré retenus par l'utilisateur";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(272, 40);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(200, 23);
            this.buttonAdd.TabIndex = 9;
            this.buttonAdd.Text = "Ajouter aux préférences";
            this.buttonAdd.Visible = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDetails.Location = new System.Drawing.Point(232, 344);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(104, 24);
            this.buttonDetails.TabIndex = 13;
            this.buttonDetails.Text = "Fiche détaillée";
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(344, 344);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 24);
            this.buttonDelete.TabIndex = 15;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // comboBoxListConstraints
            // 
            this.comboBoxListConstraints.Location = new System.Drawing.Point(480, 40);
            this.comboBoxListConstraints.Name = "comboBoxListConstraints";
            this.comboBoxListConstraints.Size = new System.Drawing.Size(200, 21);
            this.comboBoxListConstraints.TabIndex = 16;
            this.comboBoxListConstraints.Text = "Liste des préférences";
            this.comboBoxListConstraints.Visible = false;
            this.comboBoxListConstraints.SelectedIndexChanged += new System.EventHandler(this.comboBoxListConstraints_SelectedIndexChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(520, 344);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 17;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(608, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click_1);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(136, 344);
            this.button1.Name = "button1";
            this.button1.TabIndex = 19;
            this.button1.Text = "Test charge";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormGraphTabHypothesis
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(687, 378);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.comboBoxListConstraints);
            this.Controls.Add(this.buttonDetails);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.panelToolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(648, 280);
            this.Name = "FormGraphTabHypothesis";
            this.Text = "Tableau des hypothèses";
            this.Controls.SetChildIndex(this.panelToolBar, 0);
            this.Controls.SetChildIndex(this.dataGrid, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.toolBar2, 0);
            this.Controls.SetChildIndex(this.buttonAdd, 0);
            this.Controls.SetChildIndex(this.buttonDelete, 0);
            this.Controls.SetChildIndex(this.buttonDetails, 0);
            this.Controls.SetChildIndex(this.comboBoxListConstraints, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
            this.panelToolBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
