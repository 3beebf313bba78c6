/*
 * Shows each project variable as one grid row: a domain cell, a numbered variable cell and up to
 * seven editable hypothesis cells. DrawGraph rebuilds the backing DataTable and its column styles
 * from the variable list, and ValidateData reads the edited cells back into the hypothesis list,
 * recomputes the graph, drops scenarios that lost a hypothesis and rebuilds scenarios. The second
 * toolbar switches _tabMode between entry (0) and the preference, exclusion and kept modes (1 to
 * 3). In those modes, cell clicks gather hypotheses into _hypSelectedList, which buttonAdd turns
 * into a scenario. Three hashtables mirror the scenario lists under sorted keys, and mode and
 * selection are also copied into static members of DataTabColoredTextBoxColumn, which the grid
 * reads when painting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Data;
using ExcelDocumentEditor;
using HandleThreadScreen;
using WordDocumentEditor;

using Morphol.Dialogs;
using Morphol.Elements;
using Morphol.ElementLists;
using Morphol.FormGraphs;
using Morphol.GraphAdaptators;

namespace Morphol.FormGraphs {
    public partial class FormGraphTabHypothesis : FormGraph {
        #region Variables

        //Control graphique
        private DataGrid dataGrid;

        //pour l'exportation vers une autre librairy
        private DataTable _dataTable; //pour les DataGrids

        private Color _color;
        /// <summary>
        /// Range bounds read through FirstCol, LastCol, FirstRow and LastRow. A first bound of -1
        /// reads as 0, and a last bound of -1 reads as the last column or row index of _dataTable.
        /// </summary>
        private int _firstCol;
        private int _lastCol;
        private int _firstRow;
        private int _lastRow;
        private GraphAdaptatorTabHypothesis _adaptator;
        /// <summary>
        /// One background color per variable row, built by GetColorDomain and handed by reference
        /// to the domain and variable column styles; it must be rebuilt before ConfigDataTable
        /// runs.
        /// </summary>
        private Color[] _tabColor;
        /// <summary>
        /// 0 means hypothesis entry, 1 preference, 2 exclusion, 3 kept. The value is copied into
        /// DataTabColoredTextBoxColumn.ModeTab, and ClearData resets both to 0 on every redraw.
        /// </summary>
        private int _tabMode;
        /// <summary>
        /// Set to true after a domain or variable cell click is handled and after buttonAdd runs.
        /// </summary>
        private bool _hasChanged;
        /// <summary>
        /// Text of the hypothesis cell last clicked in entry mode. The details and delete handlers
        /// look the hypothesis up by this label, and the details handlers reset it to null.
        /// </summary>
        private string _hypothesisSelected;
        /// <summary>
        /// True once a stored scenario is picked in the combo box. buttonAdd then deletes that
        /// scenario instead of adding one, and the next click on a hypothesis cell clears the
        /// selection and ends this view.
        /// </summary>
        private bool _constraintsView;
        /// <summary>
        /// Row and column of the last hypothesis cell clicked in entry mode, so the buttons and the
        /// context menu can act on the same cell.
        /// </summary>
        private int _numRowSelected;
        private int _numColumnSelected;
        private Hashtable _labelHashTable = new Hashtable();
        /// <summary>
        /// Hypotheses picked for a constraint. The same instance is assigned to
        /// DataTabColoredTextBoxColumn.ListHypSelected for highlighting, so every replacement of
        /// this field must be assigned there again.
        /// </summary>
        private ArrayList _hypSelectedList = new ArrayList();
        /// <summary>
        /// Variable label strings kept beside the selection; entries are added and removed together
        /// with _hypSelectedList.
        /// </summary>
        private ArrayList _varSelectedList = new ArrayList();

        /// <summary>
        /// Keyed by a sorted string such as " 1:2 3:1" (1-based variable number, then 1-based
        /// hypothesis position), holding an ArrayList of the scenario's hypotheses. The keys fill
        /// the constraint combo box and reject a combination already present in any of the three
        /// tables.
        /// </summary>
        private Hashtable _preferenceListHashTable = new Hashtable();
        private Hashtable _exclusionListHashTable = new Hashtable();
        private Hashtable _keptListHashTable = new Hashtable();
        /// <summary>
        /// References to the project's scenario lists, so adding or removing here changes the
        /// project directly.
        /// </summary>
        private ScenarioList _preferenceList;
        private ScenarioList _exclusionList;
        private ScenarioList _keptList;
        private DomainList _domainList;
        /// <summary>
        /// UpdateData re-reads this field from the project before every redraw. Row i of the grid
        /// stands for _variableList[i].
        /// </summary>
        private VariableList _variableList;
        private HypothesisList _hypothesisList;

        //Attributs liés aux noms des entités qui sont affichées (longue, short, num)
        private RepresentationType _representationTypeD;

        /// <summary>
        /// Chosen in ConfigTab. For domains, variables and hypotheses respectively, they choose
        /// long label, short label or a running number, both in the column headers and in the cell
        /// texts.
        /// </summary>
        private RepresentationType _representationTypeV;
        private RepresentationType _representationTypeH;

        #endregion

        #region Constructeur

        /// <summary>
        /// Takes the project's lists by reference and builds the three constraint hashtables from
        /// its scenario lists. The grid stays empty until UpdateData or DrawGraph fills it.
        /// </summary>
        public FormGraphTabHypothesis(Project project, GraphAdaptatorTabHypothesis adaptator) :
            base(project, adaptator) {

            InitializeComponent();

            _adaptator = adaptator;

            _preferenceList = project.PreferenceList;
            _exclusionList = project.ExclusionList;
            _keptList = project.KeptList;

            _domainList = project.DomainList;
            _variableList = project.VariableList;
            _hypothesisList = project.HypothesisList;

            // Create a duplicated list, be able to delete scenarios, not hypothesis
            FillConstraintsHashTable(_preferenceListHashTable, _preferenceList);
            FillConstraintsHashTable(_exclusionListHashTable, _exclusionList);
            FillConstraintsHashTable(_keptListHashTable, _keptList);

            _hypSelectedList.Clear();

            Text = adaptator.FormTitle;

            // The starting font comes from GraphAdaptatorDataGrid, while UpdateData later sets the
            // font from GraphAdaptatorTabHypothesis.
            dataGrid.Font = GraphAdaptatorDataGrid.Font;

            _color = Color.SkyBlue;

            _firstCol = 0;
            // -1 lets LastCol and LastRow follow the table size after each redraw instead of a
            // fixed index.
            _lastCol = -1;

            _firstRow = 0;
            _lastRow = -1;

            // Replaces the fixed texts written by InitializeComponent with localized messages.
            SetXmlText();
        }

        /// <summary>
        /// Each control text is fetched by key from XmlLabelHandler, so these keys must exist in
        /// the message resources.
        /// </summary>
        private void SetXmlText() {
            this.toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
            this.toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
            this.toolBarExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
            this.toolBarButtonExportExcel.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ExcelEx");
            this.toolBarButtonImportExcel.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ExcelIm");
            this.toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
            this.toolBarSeizing.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Seizing");
            this.toolBarButtonExclusion.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Exclusion");
            this.toolBarButtonKept.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Kept");
            this.toolBarButtonPreference.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Preference");

            toolTip1.SetToolTip(this.buttonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
            toolTip1.SetToolTip(this.buttonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));
            this.buttonDetails.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Details");
            this.buttonDelete.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove");
            this.buttonOk.Text = XmlLabelHandler.GetMsg("OK");
            this.buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
        }

        #endregion

        #region Nettoyage

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Export to excel

        /// <summary>
        /// Copies _dataTable into a 2D array with the column names in row 0, then writes it into a
        /// new Excel document at cell (1,1). Any exception, including one from Excel, is shown to
        /// the user with its full text.
        /// </summary>
        public void ExportToExcel() {
            // Copy the DataGrid instance format in DataTable
            try {
                int iCol = 0;
                int iRow = 0;
                // One extra row for the header. For example, 3 variables and 9 columns give a 4 by
                // 9 array.
                object[,] rows = new object[_dataTable.Rows.Count + 1, _dataTable.Columns.Count];
                ExcelDocumentEditor.DocumentEditor excelDocument = new ExcelDocumentEditor.DocumentEditor();

                foreach (DataColumn dc in _dataTable.Columns) {
                    rows[iRow, iCol++] = dc.ColumnName;
                }

                iRow++;

                // Fill matrix with values
                foreach (DataRow dr in _dataTable.Rows) {
                    iCol = 0;
                    while (iCol < _dataTable.Columns.Count) {
                        // ToString turns every cell into text, so empty cells export as empty
                        // strings.
                        rows[iRow, iCol] = dr[iCol].ToString();
                        iCol++;
                    }
                    iRow++;
                }

                // Export to Excel
                excelDocument.New(true);
                excelDocument.ExportToExcel(rows, 1, 1);
            } catch(Exception e) {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error.ExportCanceled") + "\r\n\r\n" + e.ToString(), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The user picks an .xls file, then ticks variables in a dialog whose entries follow
        /// _variableList order. Each ticked variable's column values become new hypotheses of that
        /// variable, and ComputeGraph runs once at the end.
        /// </summary>
        public void ImportFromExcel() {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = XmlLabelHandler.GetMsg("ExcelFiles") + " (*.xls)|*.xls";
            if (openFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }
            DialogExcelFilePropertiesColumned dlg = new DialogExcelFilePropertiesColumned();
            dlg.Filename = openFileDialog.FileName;
            foreach (Variable var in _variableList)
                dlg.ItemAdd(var.ShortLabel);
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }
            string value;
            int indexSelectedVar = 0;
            foreach (Variable var in _variableList) {
                // The index advances for unticked variables too, so dialog positions stay aligned
                // with _variableList.
                if (dlg.CheckedGet(indexSelectedVar) == false) {
                    indexSelectedVar++;
                    continue;
                }
                object[] objTab = dlg.GetData(indexSelectedVar++);
                if (objTab != null) {
                    foreach (object obj in objTab) {
                        if (obj != null) {
                            value = obj.ToString();
                            // Stops reading this variable's values once its own list, not counting
                            // the "other" entry when UseOther is set, holds seven hypotheses,
                            // matching the seven hypothesis columns of the grid.
                            if (var.HypothesisList.Count - (_project.UseOther ? 1 : 0) == 7) {
                                break;
                            }
                            // The short label is the first 20 characters and the long label is the
                            // whole value. A 25-character value keeps 20 characters as its short
                            // label.
                            _hypothesisList.Add(new Hypothesis(value.Substring(0, Math.Min(20, value.Length)), value, "", 0, var));
                        }
                    }
                }
            }
            // The grid is not redrawn here; the toolbar handler calls UpdateData after this
            // returns.
            _hypothesisList.ComputeGraph(_variableList);
            dlg.Dispose();
        }
        #endregion

        #region Méthodes publiques

        #region Gestion des événements

        /// <summary>
        /// Each step multiplies the size by 1.25 while it is below 30, so the largest reachable
        /// size is under 37.5. Font errors are ignored.
        /// </summary>
        private void buttonZoomPlus_Click(object sender, EventArgs e) {
            //Agrandissement (zoom*1.25) de la police du dataGrid
            try {
                if(dataGrid.Font.Size < 30) {
                    // Only the family name and the size are carried over, so any bold or italic
                    // style is lost.
                    dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size*1.25));
                }
            } catch {
            }
        }

        /// <summary>
        /// Each step multiplies the size by 0.75 while it is above 8. The default 8.25 drops once
        /// to about 6.19 and then stays there. The two zoom steps are not inverses: 10 becomes
        /// 12.5, then 9.375.
        /// </summary>
        private void buttonZoomMinus_Click(object sender, EventArgs e) {
            //Reduction (zoom*0.75) de la police du dataGrid
            try {
                if(dataGrid.Font.Size > 8) {
                    dataGrid.Font = new Font(dataGrid.Font.FontFamily.Name, (float)(dataGrid.Font.Size*0.75));
                }
            } catch {
            }
        }

        /// <summary>
        /// Closes without ValidateData, so cell edits not yet validated are not read back into the
        /// project.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Draws each printed page through SendToPrinter; the toolbar print button instead goes
        /// through a Word document.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e) {
            SendToPrinter(e.Graphics);
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            // Dispatches on the Tag strings set in the designer. The Word button's tag is
            // "toolBarButtonExportWord", not its field name.
            switch(e.Button.Tag.ToString()) {
                case "toolBarButtonExportExcel":
                    ExportToExcel();
                    break;
                case "toolBarButtonView":
                    ConfigTab();
                    break;
                case "toolBarButtonExport":
                    _adaptator.SendToClipboard();
                    break;
                case "toolBarButtonExportWord":
                    _adaptator.SendToWord(_project.CreateWordDocument(true));
                    break;

                case "toolBarButtonPrint":
                    // The printout is a Word document filled by the adaptor and then printed.
                    WordDocumentEditor.DocumentEditor document = _project.CreateWordDocument(false);
                    _adaptator.SendToWord(document);
                    document.Print();
                    break;
                case "toolBarButtonImportExcel":
                    ImportFromExcel();
                    // Redraws so the hypotheses created by the import appear in the grid.
                    UpdateData();
                    break;
            }
        }

        //Méthode permettant à l'utilisateur d'avoir accès au réglages de la vue GDI
        private void ConfigTab()
        {
            // Opens the display settings dialog and maps its three combo texts back to
            // representation types. In entry mode, only the long label is offered for hypotheses.
            DialogGDIView dialogue = new DialogGDIView(_project, _adaptator, true);

            if (_tabMode == 0)
            {
                dialogue.ComboBoxHypothesisLabel.Items.Clear();
                dialogue.ComboBoxHypothesisLabel.Items.Add(XmlLabelHandler.GetMsg("Element.LongLabel"));
            }

            // All three combos are preset to the long label each time, whatever representation is
            // currently shown.
            dialogue.ComboBoxDomainLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
            dialogue.ComboBoxVariableLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
            dialogue.ComboBoxHypothesisLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
            dialogue.ShowDialog();

            if (dialogue.DialogResult == DialogResult.OK)
            {
                // GetRepresentationType turns each localized combo text back into an enum value.
                _representationTypeD = GetRepresentationType(dialogue.ComboBoxDomainLabel.Text);
                _representationTypeV = GetRepresentationType(dialogue.ComboBoxVariableLabel.Text);
                _representationTypeH = GetRepresentationType(dialogue.ComboBoxHypothesisLabel.Text);
                int currentTabMode=_tabMode;    //tabMode is set to 0 in DrawGraph in case constraints or kept tab
                                                //and them have to be colored: save tabMode and recall it after
                                                //DataTabColoredTextBoxColumn.ModeTab is global and need also to be set 
                UpdateData();
                // UpdateData resets _tabMode to 0 through ClearData, so the saved mode is written
                // back to both the field and the static copy.
                _tabMode=currentTabMode;
                DataTabColoredTextBoxColumn.ModeTab=_tabMode;
            }
        }

        /// <summary>
        /// Matches the text against the localized long label, short label and number captions. Any
        /// other text falls back to the long representation.
        /// </summary>
        private RepresentationType GetRepresentationType(string str) {
            RepresentationType res = RepresentationType.longRepresentation;

            if (str == XmlLabelHandler.GetMsg("Element.LongLabel")) {
                res = RepresentationType.longRepresentation;
            } else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel")) {
                res = RepresentationType.shortRepresentation;
            } else if (str == XmlLabelHandler.GetMsg("Num")) {
                res = RepresentationType.numberRepresentation;
            }
            return res;
        }

        /// <summary>
        /// Re-reads the variable list and resets the font, which discards any zoom, before
        /// rebuilding the whole grid.
        /// </summary>
        public override void UpdateData() {
            _variableList = _project.VariableList;
            dataGrid.Font = GraphAdaptatorTabHypothesis.Font;
            DrawGraph();
        }
        
        #endregion

        #region Affichage du graph

        /// <summary>
        /// Detaches the grid, clears and refills the table and its styles, then reattaches.
        /// AcceptChanges at the end makes GetChanges return null until the user edits a cell, and
        /// it sets each cell's Original version to the drawn text. Exceptions during drawing are
        /// swallowed, and the grid is reattached regardless.
        /// </summary>
        public void DrawGraph() {

            // Points the dynamic help panel at the hypotheses grid topic.
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid"));

            //Detach the DataGrid from its DataSource
            dataGrid.DataSource = null;

            //dessin
            try
            {
                // Also resets the mode to 0 and empties the selection; callers that keep a
                // constraint mode must restore it afterwards.
                ClearData();

                // Must run before FillDataTable, because the domain and variable column styles
                // receive _tabColor when they are created.
                GetColorDomain();

                //Suspend UIlayout
                this.SuspendLayout();
                // BeginLoadData and EndLoadData suspend notifications and index upkeep while the
                // rows are added.
                _dataTable.BeginLoadData();
                //Fill DataTable
                FillDataTable();
                //Notify end of load
                _dataTable.EndLoadData();

                // Rebuilt from the scenario lists, which ValidateData may have pruned since the
                // last redraw.
                FillConstraintsHashTable(_preferenceListHashTable, _preferenceList);
                FillConstraintsHashTable(_exclusionListHashTable, _exclusionList);
                FillConstraintsHashTable(_keptListHashTable, _keptList);
                dataGrid.Refresh();
                Refresh();

                //Resume UI layout
                this.ResumeLayout();
            }
            catch (Exception)
            {
            }
            //Attach the DataGrid to its DataSource
            dataGrid.DataSource = dataView;
            //Mono binds a style added while the grid is detached to the former columns: add it again
            if (dataGrid.TableStyles.Count == 1) {
                // Re-adds the one existing style so that it binds to the columns now in the table.
                DataGridTableStyle tableStyle = dataGrid.TableStyles[0];
                dataGrid.TableStyles.Clear();
                dataGrid.TableStyles.Add(tableStyle);
            }
            // After this call the Original cell values equal what was drawn. FillHypothesisList
            // and the mouse handler compare against them to detect untouched numbered cells.
            _dataTable.AcceptChanges();
        }

        /// <summary>
        /// Columns are dropped as well as rows, because ConfigDataTable adds them back under names
        /// that depend on the current representation.
        /// </summary>
        private void ClearData() {
            _hypSelectedList.Clear();
            _tabMode = 0;
            DataTabColoredTextBoxColumn.ModeTab = 0;

            dataGrid.TableStyles.Clear();
            _dataTable.Rows.Clear();
            _dataTable.Columns.Clear();
        }

        /// <summary>
        /// Gives the first row light yellow, then flips between light yellow and light gray each
        /// time the domain changes. For example, domains A, A, B, C give yellow, yellow, gray,
        /// yellow.
        /// </summary>
        private void GetColorDomain() {
            _tabColor = new Color[_project.VariableList.Count];
            _tabColor[0] = Color.LightYellow;

            for (int i = 1; i < _project.VariableList.Count; i++) {
                if (ColorIsYellow(i)) {
                    _tabColor[i] = Color.LightYellow;
                } else {
                    _tabColor[i] = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Keeps the previous row's color when the domain short label is unchanged, and switches to
        /// the other color when it differs.
        /// </summary>
        private bool ColorIsYellow(int i) {
            string shortLabel = _project.VariableList[i].DomainShortLabel;

            if (_project.VariableList[i-1].DomainShortLabel == shortLabel && _tabColor[i-1] == Color.LightYellow|| (_project.VariableList[i - 1].DomainShortLabel != shortLabel && _tabColor[i - 1] == Color.LightGray)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Columns must exist before rows, because FillRows addresses cells by column name.
        /// </summary>
        private void FillDataTable() {
            //Configurer le DataTable et le dataGrid
            ConfigDataTable();
            //Remplir le DataTable
            FillRows();
        }

        /// <summary>
        /// Columns are created in a fixed order: domain at index 0, variable at 1, and seven
        /// hypothesis columns at 2 to 8. The mouse handler and the refresh helpers rely on these
        /// indexes.
        /// </summary>
        private void ConfigDataTable() {
            PropertyDescriptor pd;
            DataGridTableStyle tableStyle = new DataGridTableStyle();

            // Configurer le tableStyle
            tableStyle.MappingName = _dataTable.TableName;
            // MappingName is the table name, so the style applies to _dataTable through dataView.
            tableStyle.DataGrid = dataGrid;

            tableStyle.DataGrid.Font = dataGrid.Font;

            //Config header Domain
            pd = ConfigHeaderRowDomain(tableStyle);
            //Config header Variable
            ConfigHeaderRowVariable(tableStyle, pd);
            //Config all other columns
            ConfigAllColumns(tableStyle, pd);

            //AJoute également le tableStype au datagrid.TableStyles
            dataGrid.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Adds the domain column and its read-only colored style at index 0. It also fetches,
        /// through the form's binding context, the property descriptor named by the long domain
        /// header, which is shared with the variable and hypothesis styles.
        /// </summary>
        private PropertyDescriptor ConfigHeaderRowDomain(DataGridTableStyle tableStyle) {
            string domainName;
            //Config first header Domain
            domainName = GetDomainName();
            DataColumn dcD = new DataColumn(domainName);
            dcD.DataType = Type.GetType("System.String");
            dcD.DefaultValue = "";
            _dataTable.Columns.Add(dcD);

            CurrencyManager cm = (CurrencyManager)this.BindingContext[_dataTable];
            PropertyDescriptor pd = cm.GetItemProperties()[XmlLabelHandler.GetMsg("Domain")];

            // Index 0 and the row color array let the column paint each row with its domain color.
            DataTabColoredTextBoxColumn domainColumn = new DataTabColoredTextBoxColumn(pd, dataGrid, 0, _tabColor);
            domainColumn.HeaderAlignment = HorizontalAlignment.Center;
            domainColumn.TextBox.Enabled = true;
            domainColumn.ReadOnly = true;
            // The estimate is 8 pixels per character, with a floor of 100. For example, a longest
            // domain label of 20 characters gives 160.
            domainColumn.Width = Math.Max(100, GetMaxLengthDomainName(dcD.ColumnName));
            domainColumn.HeaderText = dcD.ColumnName;
            domainColumn.MappingName = dcD.ColumnName;
            tableStyle.GridColumnStyles.Add(domainColumn);

            return pd;
        }

        /// <summary>
        /// The header text depends on the domain representation. FillRows calls this again to
        /// address the column, so the two calls must agree.
        /// </summary>
        private string GetDomainName() {
            //IF renvoi "domaine" sinon "DOM" - "D"
            string name = null;

            if (_representationTypeD == RepresentationType.longRepresentation) {
                name = XmlLabelHandler.GetMsg("Domain");
            } else if (_representationTypeD == RepresentationType.shortRepresentation) {
                name = XmlLabelHandler.GetMsg("DomAbbreviation");
            } else if (_representationTypeD == RepresentationType.numberRepresentation) {
                name = XmlLabelHandler.GetMsg("DomD");
            }
            return name;
        }

        /// <summary>
        /// Same scheme as GetDomainName, for the variable column header.
        /// </summary>
        private string GetVariableName() {
            //IF return XmlLabelHandler.GetMsg("Variable"); sinon: VAR - "V"
            string name = null;

            if (_representationTypeV == RepresentationType.longRepresentation) {
                name = XmlLabelHandler.GetMsg("Variable");
            } else if (_representationTypeV == RepresentationType.shortRepresentation) {
                name = XmlLabelHandler.GetMsg("VarAbbreviation");
            } else if (_representationTypeV == RepresentationType.numberRepresentation) {
                name = XmlLabelHandler.GetMsg("VarV");
            }
            return name;
        }

        /// <summary>
        /// Same scheme as GetDomainName; the result is the stem of all seven hypothesis headers.
        /// </summary>
        private string GetHypothesisName() {
            //IF return XmlLabelHandler.GetMsg("Hypothesis"); sinon HYP - "H"
            string name = null;

            if (_representationTypeH == RepresentationType.longRepresentation) {
                name = XmlLabelHandler.GetMsg("Hypothesis");
            } else if (_representationTypeH == RepresentationType.shortRepresentation) {
                name = XmlLabelHandler.GetMsg("HypAbbreviation");
            } else if (_representationTypeH == RepresentationType.numberRepresentation) {
                name = XmlLabelHandler.GetMsg("HypH");
            }
            return name;
        }

        /// <summary>
        /// Adds the read-only variable column at index 1, colored by row like the domain column and
        /// sized from variable long labels.
        /// </summary>
        private void ConfigHeaderRowVariable(DataGridTableStyle tableStyle, PropertyDescriptor pd) {
            //Config header variable
            DataColumn dcV = new DataColumn(GetVariableName());
            dcV.DataType = Type.GetType("System.String");
            dcV.DefaultValue = "";
            _dataTable.Columns.Add(dcV);

            DataTabColoredTextBoxColumn varColumn = new DataTabColoredTextBoxColumn(pd, dataGrid, 1, _tabColor);
            varColumn.HeaderAlignment = HorizontalAlignment.Center;
            varColumn.TextBox.Enabled = true;
            varColumn.ReadOnly = true;
            varColumn.Width = Math.Max(100, GetMaxLengthVariableName(dcV.ColumnName));
            varColumn.HeaderText = dcV.ColumnName;
            varColumn.MappingName = dcV.ColumnName;
            tableStyle.GridColumnStyles.Add(varColumn);
        }

        /// <summary>
        /// Creates seven editable hypothesis columns at indexes 2 to 8. Seven is the upper bound
        /// the import enforces per variable, and FillRows fills these columns by the same names.
        /// </summary>
        private void ConfigAllColumns(DataGridTableStyle tableStyle, PropertyDescriptor pd) {
            string hypName = GetHypothesisName();

            string nomColonne;
            //Creation des 7 premieres colonnes temporaires (2eme header du tableau) : header Hypothèse 1 ... 2 ... 3 ...

            //Utilise globalement car correspond au nbmax d'hypothèses d'une variable
            for (int i = 0; i < 7; i++) {
                // With a stem N, the headers read "N 1" through "N 7".
                nomColonne = hypName + " " + (i + 1);

                DataColumn dc = new DataColumn(nomColonne, Type.GetType("System.String"));

                dc.DefaultValue = "";

                _dataTable.Columns.Add(dc);

                // Passing false instead of the color array leaves these cells without domain
                // coloring.
                DataTabColoredTextBoxColumn myDataHypTextBoxColumn2 = new DataTabColoredTextBoxColumn(pd, dataGrid, i + 2, false);

                myDataHypTextBoxColumn2.TextBox.Enabled = true;
                myDataHypTextBoxColumn2.HeaderAlignment = HorizontalAlignment.Center;
                myDataHypTextBoxColumn2.ReadOnly = false;
                myDataHypTextBoxColumn2.HeaderText = dc.ColumnName;
                myDataHypTextBoxColumn2.MappingName = dc.ColumnName;
                myDataHypTextBoxColumn2.Width = 100;
                tableStyle.GridColumnStyles.Add(myDataHypTextBoxColumn2);
            }
        }

        /// <summary>
        /// Measures long labels even when short labels or numbers are shown, and includes the
        /// header length. The result is characters times 8 pixels.
        /// </summary>
        private int GetMaxLengthDomainName(string columnName) {
            int maxLength = 0;

            for (int i = 0; i < _project.DomainList.Count; i++) {
                if (maxLength < _project.DomainList[i].LongLabel.Length)
                    maxLength = _project.DomainList[i].LongLabel.Length;
            }
            maxLength = Math.Max(columnName.Length, maxLength);

            return maxLength*8;
        }

        private int GetMaxLengthVariableName(string columnName) {
            int maxLength = 0;

            for (int i = 0; i < _project.VariableList.Count; i++) {
                if (maxLength < _project.VariableList[i].LongLabel.Length)
                    maxLength = _project.VariableList[i].LongLabel.Length;
            }
            maxLength = Math.Max(columnName.Length, maxLength);

            return maxLength*8;
        }

        /// <summary>
        /// Takes the longest hypothesis label in the current representation over all variables, at
        /// 5 pixels per character, with a floor of 30.
        /// </summary>
        private int GetMaxLengthHypothesisName() {
            int maxLength = 0;
            HypothesisList hypList;

            for (int i = 0; i < _project.VariableList.Count; i++) {
                
                hypList = new HypothesisList();
                hypList = _project.VariableList[i].HypothesisList;

                for (int j = 0; j < hypList.Count; j++) {
                    if (maxLength < GetHypothesisLabel(hypList[j], hypList[j].IndexVar).Length)
                        maxLength = GetHypothesisLabel(hypList[j], hypList[j].IndexVar).Length;
                }
            }

            return Math.Max(maxLength * 5, 30);
        }

        /// <summary>
        /// Adds one row per variable in _variableList order, so row i stands for _variableList[i].
        /// FillHypothesisList reads rows back in the same order.
        /// </summary>
        private void FillRows() {
            DataRow dr;
            HypothesisList hypList;
            string nomColonne;
            int indexVar = 1;
            int indexDomain = 0;

            // For every row, hypotheses fill the hypothesis columns left to right, skipping any
            // "other" entry.
            for (int i = 0; i < _variableList.Count; i++) {
                hypList = _variableList[i].HypothesisList;
                dr = _dataTable.NewRow();

                //Set l'affichage du domain
                if (IsSetDomain(_variableList, i)) {
                    // A variable with the same domain as the row above gets a blank domain cell,
                    // so each domain is written once per run.
                    dr[GetDomainName()] = " ";
                } else {
                    GetDomainLabel(_variableList[i].Domain, indexDomain);
                    // indexDomain counts runs, so in number representation the runs read 1, 2, 3
                    // in grid order. Domains A, A, B give "1", blank, "2".
                    dr[GetDomainName()] = GetDomainLabel(_variableList[i].Domain, indexDomain + 1);
                    indexDomain++;
                }

                //Remplir la 2 ième colonne : "VARIABLE"
                dr[GetVariableName()] = (i + 1) + " - " + GetVariableLabel(_variableList[i], i + 1);

                //Remplir les toutes colonnes restantes par les hypothèses
                int nbH;
                // With UseOther, the last hypothesis of the variable is left out of the grid.
                if (_project.UseOther) {
                    nbH = hypList.Count - 1;
                } else {
                    nbH = hypList.Count;
                }

                // indexVar counts only written cells, so hypotheses sit in consecutive columns
                // from "N 1". An eighth hypothesis would name a column that does not exist, and
                // the DataRow indexer throws.
                indexVar = 1;
                for (int j = 0; j < nbH; j++) {
                    // Any hypothesis whose long label equals the localized "other" label is also
                    // skipped.
                    if (hypList[j].LongLabel != XmlLabelHandler.GetMsg("Other.LongLabel")) {
                        nomColonne = GetHypothesisName() + " " + indexVar;
                        // The cell holds the long label, the short label, or the 1-based position,
                        // following the hypothesis representation.
                        dr[nomColonne] = GetHypothesisLabel(hypList[j], indexVar);
                        indexVar++;
                    }
                }
                //Ajout de la ligne au tableau
                _dataTable.Rows.Add(dr);
            }
        }

        //Méthode testant est faux si le domain de la variable est le même que celui de la variable précédente
        private bool IsSetDomain(VariableList varList, int i) {
            // Returns true when this row's Domain is the same object as the previous row's, that
            // is, when its domain cell should be blank. Row 0 never is.
            if (i == 0) return false;
            if (varList[i].Domain == varList[i - 1].Domain) return true;
            return false;
        }

        /// <summary>
        /// In number representation the caller's index is printed, which FillRows passes as the
        /// 1-based domain run count.
        /// </summary>
        private string GetDomainLabel(Domain domain,int indexDomain) {
            string label = null;

            if (_representationTypeD == RepresentationType.longRepresentation) {
                label = domain.LongLabel;
            } else if (_representationTypeD == RepresentationType.shortRepresentation) {
                label = domain.ShortLabel;
            } else if (_representationTypeD == RepresentationType.numberRepresentation) {
                label = indexDomain.ToString();
            }

            return label;
        }

        private string GetVariableLabel(Variable variable, int indexVar) {
            string label = null;

            if (_representationTypeV == RepresentationType.longRepresentation) {
                label = variable.LongLabel;
            } else if (_representationTypeV == RepresentationType.shortRepresentation) {
                label = variable.ShortLabel;
            } else if (_representationTypeV == RepresentationType.numberRepresentation) {
                label = indexVar.ToString();
            }

            return label;
        }

        /// <summary>
        /// In number representation the position within the row is printed, so the text depends on
        /// the column, not on the hypothesis.
        /// </summary>
        private string GetHypothesisLabel(Hypothesis hypothesis, int index) {
            string label = null;

            if (_representationTypeH == RepresentationType.longRepresentation) {
                label = hypothesis.LongLabel;
            } else if (_representationTypeH == RepresentationType.shortRepresentation) {
                label = hypothesis.ShortLabel;
            } else if (_representationTypeH == RepresentationType.numberRepresentation) {
                label = index.ToString();
            }

            return label;
        }

        /// <summary>
        /// Sets the grid colors and turns sorting off. The loop repeats the same assignments once
        /// per project hypothesis, so an empty hypothesis list changes nothing.
        /// </summary>
        private void ConfigTableStylesHypothesis(DataGridTableStyle tableStyle) {
            //Affichage lignes alternées de couleurs
            for (int i = 0; i < _project.HypothesisList.Count; i++) {
                if (GraphAdaptatorDataGrid.Alternating) {
                    tableStyle.AlternatingBackColor = SystemColors.Info;
                } else {
                    tableStyle.AlternatingBackColor = Color.White;
                }
                tableStyle.HeaderForeColor = SystemColors.ControlText;
                tableStyle.BackColor = Color.White;
                tableStyle.GridLineColor = SystemColors.ControlText;
                tableStyle.AllowSorting = false;
            }
        }

        /// <summary>
        /// Measures every cell except the domain column with a temporary panel's Graphics and
        /// GraphAdaptatorDataGrid.Font. It returns the largest height and the largest width plus 5
        /// pixels.
        /// </summary>
        public SizeF GetMaxCellSize() {
            Panel panel = new Panel();
            Graphics g = Graphics.FromHwnd(panel.Handle);

            //Calcul de la taille des cellules
            SizeF maxSize = new SizeF(0, 0);

            for (int row = 0; row < _dataTable.Rows.Count; row++) {
                object[] items = _dataTable.Rows[row].ItemArray;
                
                for (int i = 1; i < items.GetLength(0); i++) {
                    //Utilisation du font du Graphics
                    SizeF sizeF = g.MeasureString(items[i].ToString(), GraphAdaptatorDataGrid.Font);

                    if (sizeF.Height > maxSize.Height) {
                        maxSize.Height = sizeF.Height;
                    }
                    if (sizeF.Width > maxSize.Width) {
                        maxSize.Width = sizeF.Width;
                    }
                }
            }
            maxSize.Width += 5;
            g.Dispose();
            panel.Dispose();
            return maxSize;
        }

        /// <summary>
        /// Measures only the first (domain) column of each row, with the font given; the width is
        /// padded by 5 pixels.
        /// </summary>
        private SizeF GetMaxCellSize(Graphics g, DataTable mat, Font font) {
            //Calcul de la taille des cellules
            SizeF maxSize = new SizeF(0, 0);

            for(int row=0;row<mat.Rows.Count;row++) {
                object[] items=mat.Rows[row].ItemArray;
                SizeF sizeF=g.MeasureString(items[0].ToString(), font);
                if(sizeF.Height>maxSize.Height) {
                    maxSize.Height=sizeF.Height;
                }
                if(sizeF.Width>maxSize.Width) {
                    maxSize.Width=sizeF.Width;
                }
            }

            maxSize.Width+=5;
            return maxSize;
        }

        /// <summary>
        /// Returns an empty size whatever its arguments, so ColHeaderGDISize is 0 by 0 and never
        /// widens CellGDISize.
        /// </summary>
        private SizeF GetMaxTitleSize(Graphics g, Font font, StringFormat drawFormat) {
            SizeF maxSize = new SizeF(0, 0);

            return maxSize;
        }

        /// <summary>
        /// Rebuilds a table from a scenario list. Each scenario's raw key joins "  v:h" pairs, with
        /// v the 1-based variable index and h the 1-based IndexVar, and SortKey orders them. For
        /// example, hypotheses at variable 3 position 1 and variable 1 position 2 give raw "  3:1
        /// 1:2" and key " 1:2 3:1".
        /// </summary>
        private void FillConstraintsHashTable(Hashtable constraintsHashTable, ScenarioList constraintsList) {
            string key = "";

            ArrayList list = new ArrayList();

            // Cleared first, because Hashtable.Add throws on a key already present. Two scenarios
            // with the same combination in one list would also throw.
            constraintsHashTable.Clear();

            foreach (Scenario scenario in constraintsList) {
                list.Clear();
                key = "";

                foreach (Hypothesis hyp in scenario.HypothesisList) {
                    list.Add(hyp);
                    //Fill key
                    key = key + "  " + (hyp.Variable.Index + 1) + ":" + (hyp.IndexVar + 1);
                }
                // The list object is reused for the next scenario, so a clone is stored.
                constraintsHashTable.Add(SortKey(key), list.Clone());
            }
        }

        #endregion

        #region Gestion des constraintes

        /// <summary>
        /// Hit-tests the cursor on the grid. In entry mode, or on the domain and variable columns,
        /// a click opens the matching dialog or records the hypothesis cell. In constraint modes, a
        /// click on a hypothesis cell toggles that hypothesis in the selection.
        /// </summary>
        private void dataGrid_MouseDown(object sender, MouseEventArgs e) {
            // If the mouse is not over the grid then could be over a cell
            Point mousePos = dataGrid.PointToClient(Cursor.Position);
            // The hit test uses the cursor's current screen position converted to grid
            // coordinates, not the event's coordinates.
            DataGrid.HitTestInfo hti = dataGrid.HitTest(mousePos);

            string cellText = null;
            string variable = null;
            Hypothesis hypothesis = null;

            if (hti.Row != -1 && hti.Column != -1) {
                cellText = dataGrid[hti.Row, hti.Column].ToString();
                // Column 1 holds text like "3 - Label"; cutting after "- " gives "Label".
                variable = dataGrid[hti.Row, 1].ToString();
                variable = variable.Substring(variable.IndexOf("-")+2);
                // A hypothesis is resolved only for a non-blank cell in columns 2 and above.
                if (_dataTable.Rows[hti.Row][hti.Column] != null && _dataTable.Rows[hti.Row][hti.Column].ToString() != "" && _dataTable.Rows[hti.Row][hti.Column].ToString() != " " && hti.Column != 0 && hti.Column != 1) {
                    int index = hti.Column - 2;
                    // The cell counts as a hypothesis if its text is a label in this variable's
                    // list, or, in number representation, if it still equals the drawn value. In
                    // both cases the hypothesis is taken by column position: column 3 gives index
                    // 1.
                    if (_variableList[hti.Row].HypothesisList[cellText] != -1 || _representationTypeH == RepresentationType.numberRepresentation && cellText == _dataTable.Rows[hti.Row][hti.Column, DataRowVersion.Original].ToString()) {
                        hypothesis = _variableList[hti.Row].HypothesisList[index];
                    }
                }
            }

            #region Column Label selected
            // A header click only shows the column name.
            if (hti.Type == DataGrid.HitTestType.ColumnHeader) {
                MessageBox.Show(_dataTable.Columns[hti.Column].ColumnName);
                return;
            }
            #endregion

            // Domain and variable cells open their dialogs in every mode; hypothesis cells only
            // select in constraint modes.
            if (_tabMode == 0 || hti.Column==0 || hti.Column==1) {
                #region Ouverture de la DialogBox associée à la colonne sélectionnée
                /* Sélection du domaine ou de la variable
                 * ouverture de la fiche descriptive
                 */
                if (cellText != null)
                {
                    int index;

                    if (hti.Column == 0)
                    {
                        // Blank domain cells, which mark a repeated domain, open nothing.
                        if (cellText != null && cellText.Trim() != "" && cellText.Trim() != " ")
                        {
                            // First tries the text as a domain label, then as a 1-based number, as
                            // drawn in number representation. "2" gives index 1.
                            if ((index = _domainList[cellText]) != -1 || (_domainList[index = (Convert.ToInt32(cellText) - 1)]) != null)
                            {
                                DialogDomain dialogue = new DialogDomain(_project, _domainList[index]);
                                dialogue.ShowDialog();
                                // The cell is rewritten only if Project.HasChanged, so that dialog
                                // edits show at once.
                                RefreshDomainData(hti, index);
                            }
                        }
                    }

                    else if (hti.Column == 1)
                    {
                        
                        // Removes the "n - " prefix to get the variable label for the lookup.
                        cellText = cellText.Substring(cellText.IndexOf("-") + 2);
                        if ((index = _variableList[cellText]) != -1)
                        {
                            DialogVariable dialogue = new DialogVariable(_project, _variableList[index]);
                            dialogue.ShowDialog();
                            RefreshVariableData(hti, index);
                        }
                    }
                        //Sélection d'une autre colonne que Domaine ou Variable en mode 0
                    else {
                        //Change this variable to pass them to ButtonDetails_Click and ButtonDelete_Click
                        //So an event could be also sent from the context menu
                        _numRowSelected = hti.Row;
                        _numColumnSelected = hti.Column;
                        _hypothesisSelected = cellText;
                    }
                    _hasChanged = true;
                }
                #endregion
            } else if (_tabMode == 1 || _tabMode == 2 || _tabMode ==3) {
                #region Sélection des hypothèses pour ajout des constraints
                // Blank cells and the domain and variable columns are ignored in constraint modes.
                if (hti.Column != 0 && hti.Column != 1 && cellText != null && cellText.Trim() != "" && cellText.Trim() != " ") {
                    // A click on a hypothesis already selected (matched by label) unselects it.
                    if (IsInHypSelectedList(hypothesis)) {
                        _hypSelectedList.Remove(hypothesis);
                        _varSelectedList.Remove(variable);
                        DataTabColoredTextBoxColumn.ListHypSelected = _hypSelectedList;
                    } else {
                        // Preference and exclusion scenarios hold at most five hypotheses; the
                        // kept mode has no cap here.
                        if (_tabMode == 1 || _tabMode == 2) {
                            if(_hypSelectedList!=null &&_hypSelectedList.Count>=5) {
                                MessageBox.Show(XmlLabelHandler.GetMsg("ErrorAddConstraints"));
                                return;
                            }
                        }
                        // The first click after viewing a stored scenario only clears the
                        // selection and restores the add caption; the clicked hypothesis is not
                        // added.
                        if (_constraintsView) {
                            _hypSelectedList.Clear();
                            DataTabColoredTextBoxColumn.ListHypSelected = _hypSelectedList;
                            _constraintsView = false;

                            dataGrid.Refresh();

                            if (_tabMode == 1) {
                                buttonAdd.Text = XmlLabelHandler.GetMsg("AddPreference");
                            }
                            if (_tabMode == 2) {
                                buttonAdd.Text = XmlLabelHandler.GetMsg("AddExclusion");
                            }
                            if (_tabMode == 3) {
                                buttonAdd.Text = XmlLabelHandler.GetMsg("AddKept");
                            }
                        } else {
                            //Sélection des hypothèses pour CSP
                            //Remove an hypothesis of the same variable from temp list
                            if (hti.Type == DataGrid.HitTestType.Cell)
                            {
                                Hypothesis hyp2;

                                // One hypothesis per variable: a hypothesis already picked in this
                                // row is swapped for the clicked one.
                                if ((hyp2=GetSelectedItemInRow(hti.Row)) != null) {
                                    _hypSelectedList.Remove(hyp2);
                                    _varSelectedList.Remove(variable);
                                }                            
                                
                                _hypSelectedList.Add(hypothesis);
                                _varSelectedList.Add(variable);
                                // Reassigned so the grid highlights the new selection.
                                DataTabColoredTextBoxColumn.ListHypSelected = _hypSelectedList;
                            }
                        }
                        buttonCancel.Focus();
                    }
                }
                #endregion
            }
        }
        
        //IF a domain has changed : refresh the domain label
        //IF a variable has changed : refresh the variable label
        //because changing long or short representation
        private void RefreshDomainData(DataGrid.HitTestInfo hti, int index) {
            // In number representation the label is index + 1, so index 0 shows "1".
            if(Project.HasChanged) {
                _dataTable.Rows[hti.Row][hti.Column]=GetDomainLabel(_variableList[hti.Row].Domain, index+1);
            }
            dataGrid.Refresh();
        }

        /// <summary>
        /// Same as RefreshDomainData, for the variable cell of the clicked row.
        /// </summary>
        private void RefreshVariableData(DataGrid.HitTestInfo hti, int index) {
            if(Project.HasChanged) {
                _dataTable.Rows[hti.Row][hti.Column] = GetVariableLabel(_variableList[hti.Row], index + 1);
            }
            dataGrid.Refresh();
        }

        //IF hypothesis has changed : refresh the label
        //because changing long or short representation
        private void RefreshHypothesisData(int numRow, int numCol) {
            // Column c holds hypothesis c - 2 of the row's variable. The cell is rewritten with
            // the long label whatever the representation.
            int index = numCol - 2;
            if (Project.HasChanged) {
                _dataTable.Rows[numRow][numCol] = _variableList[numRow].HypothesisList[index].LongLabel;
            }
            dataGrid.Refresh();
        }

        /// <summary>
        /// Matches by long or short label against every selected hypothesis, not by reference. Null
        /// returns false.
        /// </summary>
        private bool IsInHypSelectedList(Hypothesis hyp) {
            if (hyp != null)
                for (int i = 0; i < _hypSelectedList.Count; i++) {
                    if (hyp.LongLabel == ((Hypothesis)_hypSelectedList[i]).LongLabel
                        || hyp.ShortLabel == ((Hypothesis)_hypSelectedList[i]).ShortLabel) {
                        return true;
                    }
                }
            return false;
        }

        /// <summary>
        /// Scans the row's hypothesis cells for a selected hypothesis. A long or short label match
        /// is enough; a cell holding a 1-based position also needs the hypothesis to belong to this
        /// row's variable, because &amp;&amp; binds tighter than ||.
        /// </summary>
        private Hypothesis GetSelectedItemInRow(int numRow) {
            DataRow dr = _dataTable.Rows[numRow];

            for (int i = 2; i < dr.ItemArray.Length; i++) {
                for (int j = 0; j < _hypSelectedList.Count; j++) {
                    if (dr[i].ToString() == ((Hypothesis)_hypSelectedList[j]).LongLabel
                        || dr[i].ToString() == ((Hypothesis)_hypSelectedList[j]).ShortLabel
                        || dr[i].ToString() == (((Hypothesis)_hypSelectedList[j]).IndexVar + 1).ToString() && ((Hypothesis)_hypSelectedList[j]).Variable.Index == numRow) {
                        return (Hypothesis)_hypSelectedList[j];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Switches modes. Each constraint mode first validates pending cell edits, clears the
        /// selection, makes the grid read-only, and shows the add button and the combo filled from
        /// its own table. Entry mode hides them and makes the grid editable again. Errors are shown
        /// as a message.
        /// </summary>
        private void toolBar2_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
            try {
                ToolBarButton _tbBut = e.Button;
                switch (_tbBut.Tag.ToString()) {
                    case "toolBarButtonSeizing":
                        _hypSelectedList.Clear();
                        DataTabColoredTextBoxColumn.ListHypSelected = _hypSelectedList;
                        dataGrid.Refresh();
                        _varSelectedList.Clear();
                        if (_tabMode != 0) {
                            _tabMode = 0;
                            UpdatePushed(_tbBut.Tag.ToString());
                            DataTabColoredTextBoxColumn.ModeTab = 0;
                            dataGrid.ReadOnly = false;
                            buttonAdd.Visible = false;
                            comboBoxListConstraints.Visible = false;
                        }
                        break;
                    case "toolBarButtonPreference":
                        if(_tabMode!=1) {
                            _tabMode=1;
                            // GetChanges is non-null only when cells were edited since the last
                            // AcceptChanges.
                            if(_dataTable.GetChanges()!=null) {
                                ValidateData();
                                UpdateData();
                            }

                            _hypSelectedList.Clear();
                            DataTabColoredTextBoxColumn.ListHypSelected=_hypSelectedList;
                            dataGrid.ReadOnly=true;
                            dataGrid.Refresh();
                            _varSelectedList.Clear();
                            UpdatePushed(_tbBut.Tag.ToString());
                            DataTabColoredTextBoxColumn.ModeTab=1;
                            buttonAdd.Visible=true;
                            FillConstraintsComboBox(_preferenceListHashTable);
                            dataGrid.ReadOnly=true;
                            comboBoxListConstraints.Visible=true;
                            buttonAdd.Text=XmlLabelHandler.GetMsg("AddPreference");
                            comboBoxListConstraints.Text=XmlLabelHandler.GetMsg("PreferencesList");
                        }
                        break;
                    case "toolBarButtonExclusion":
                        // Validation and the redraw run before the mode test. ClearData puts
                        // _tabMode back to 0, so after a redraw the branch below runs even when
                        // exclusion mode was already active.
                        if(_dataTable.GetChanges()!=null) {
                            ValidateData();
                            UpdateData();
                        }
                        _hypSelectedList.Clear();
                        DataTabColoredTextBoxColumn.ListHypSelected=_hypSelectedList;
                        dataGrid.Refresh();
                        _varSelectedList.Clear();
                        if(_tabMode!=2) {
                            _tabMode=2;
                            UpdatePushed(_tbBut.Tag.ToString());
                            DataTabColoredTextBoxColumn.ModeTab=2;
                            buttonAdd.Visible=true;
                            FillConstraintsComboBox(_exclusionListHashTable);
                            dataGrid.ReadOnly=true;
                            comboBoxListConstraints.Visible=true;
                            buttonAdd.Text=XmlLabelHandler.GetMsg("AddExclusion");
                            comboBoxListConstraints.Text=XmlLabelHandler.GetMsg("ExclusionsList");
                        }
                        break;
                    case "toolBarButtonKept":
                        // Same order as the exclusion case: validate and redraw first, then switch
                        // to kept mode.
                        if(_dataTable.GetChanges()!=null) {
                            ValidateData();
                            UpdateData();
                        }
                        _hypSelectedList.Clear();
                        DataTabColoredTextBoxColumn.ListHypSelected=_hypSelectedList;
                        dataGrid.Refresh();
                        _varSelectedList.Clear();
                        if(_tabMode!=3) {
                            _tabMode=3;
                            UpdatePushed(_tbBut.Tag.ToString());
                            DataTabColoredTextBoxColumn.ModeTab=3;
                            buttonAdd.Visible=true;
                            FillConstraintsComboBox(_keptListHashTable);
                            dataGrid.ReadOnly=true;
                            comboBoxListConstraints.Visible=true;
                            buttonAdd.Text=XmlLabelHandler.GetMsg("AddKept");
                            comboBoxListConstraints.Text=XmlLabelHandler.GetMsg("KeptsList");
                        }
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only the button with the given tag shows pushed, so the four buttons act as one choice.
        /// </summary>
        private void UpdatePushed(string buttonPushed) {
            toolBarSeizing.Pushed = (buttonPushed == "toolBarButtonSeizing") ? true : false;
            toolBarButtonPreference.Pushed = (buttonPushed == "toolBarButtonPreference") ? true : false;
            toolBarButtonExclusion.Pushed = (buttonPushed == "toolBarButtonExclusion") ? true : false;
            toolBarButtonKept.Pushed = (buttonPushed == "toolBarButtonKept") ? true : false;
        }

        /// <summary>
        /// Lists the table's keys in Hashtable enumeration order. Empty or single-space keys, such
        /// as the key of a scenario without hypotheses, are skipped.
        /// </summary>
        private void FillConstraintsComboBox(Hashtable constraintsHashTable) {
            comboBoxListConstraints.Items.Clear();

            IDictionaryEnumerator enu = constraintsHashTable.GetEnumerator();
            while (enu.MoveNext()) {
                if (enu.Key.ToString() != "" && enu.Key.ToString() != " ") {
                    comboBoxListConstraints.Items.Add(enu.Key.ToString());
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            try {
                // On failure the message is shown and the form stays open with its edits.
                ValidateData();
            } catch (Exception ex) {
                //the edits stay in the grid
                MessageBox.Show(ex.Message);
                return;
            }
            finally {
                // Runs on the early return too, so the result menu is enabled whenever the
                // hypothesis list is not empty, even if validation failed.
                if (_hypothesisList.Count != 0) {
                    //This menu will be enabled only if hypothesis are defined
                    ((Morphol)_project.ParentForm).ActivateMenuResult();
                }
            }
            Close();
        }

        /// <summary>
        /// Rebuilds the project's hypothesis list from the grid, reading rows in variable order and
        /// hypothesis columns left to right. A known label reuses the existing Hypothesis object,
        /// which keeps scenarios pointing at it. An unknown label creates a new hypothesis that
        /// uses the text for both labels. Index runs over the whole list, and IndexVar runs within
        /// the row over non-blank cells only.
        /// </summary>
        private void FillHypothesisList() {
            string value;
            int indexVar = 0;
            int indexElement = 0;
            int indexHyp = 0;
            int nbH=0;
            _hypothesisList.Clear();
            Hypothesis hyp;
            Hypothesis hypOther;

            foreach (DataRow dr in _dataTable.Rows) {
                indexElement = 0;
                for (int j = 2; j < _dataTable.Columns.Count; j++) {
                    // Blank cells and cells marked "_" by a delete are not read back, so later
                    // hypotheses move left. Cells "a", blank, "b" give IndexVar 0 and 1.
                    if (dr[j] != null && dr[j].ToString().Trim() != "" && dr[j].ToString().Trim() != " " && dr[j].ToString() != "_") {
                        value = dr[j].ToString();
                        //a number left as drawn stands for the hypothesis at its place
                        if (_representationTypeH == RepresentationType.numberRepresentation && value == dr[j, DataRowVersion.Original].ToString())
                            value = _variableList[indexVar].HypothesisList[j - 2].LongLabel;

                        if (_variableList[indexVar].HypothesisList[value] == -1)
                        {
                            hyp = new Hypothesis(value, value, "", 0, _variableList[indexVar]);

                            hyp.Index = indexHyp;
                            hyp.IndexVar = indexElement;

                            // With UseOther, each new hypothesis raises the IndexVar of the
                            // variable's last entry by one, so an "other" at 3 moves to 4 after
                            // one addition.
                            if (_project.UseOther) {
                                nbH = _variableList[indexVar].HypothesisList.Count - 1;
                                hypOther = _variableList[indexVar].HypothesisList[nbH];
                                hypOther.IndexVar++;
                            }
                        }
                        else
                        {
                            // A hypothesis moved to another column is reused with its new Index
                            // and IndexVar.
                            hyp = GetHypothesisFromName(_variableList[indexVar].HypothesisList, value);
                            hyp.Index = indexHyp;
                            hyp.IndexVar = indexElement;
                        }
                        _hypothesisList.Add(hyp);
                        indexHyp++;
                        indexElement++;
                    }
                }
                indexVar++;
            }
            // Each variable's list is emptied before ComputeGraph receives the variable list, and
            // the "_" entries are then pruned from those lists.
            ClearHypothesisFromVarList();
            _hypothesisList.ComputeGraph(_variableList);
            RemoveHypothesisListFromVar();

            // The read-back cells become the new Original values.
            _dataTable.AcceptChanges();
        }

        private void ClearHypothesisFromVarList() {
            foreach (Variable var in _variableList) {
                var.HypothesisList.Clear();
            }
        }

        /// <summary>
        /// Returns the first hypothesis whose short or long label equals the name, or null.
        /// </summary>
        private Hypothesis GetHypothesisFromName(HypothesisList hypList, string name) {
            foreach (Hypothesis hyp in hypList) {
                if (hyp.ShortLabel == name || hyp.LongLabel == name) {
                    return hyp;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs UpdateConstraintsHashTable on all three tables.
        /// </summary>
        private void UpdateConstraintsHashTables() {
            UpdateConstraintsHashTable(_preferenceListHashTable);
            UpdateConstraintsHashTable(_exclusionListHashTable);
            UpdateConstraintsHashTable(_keptListHashTable);
        }

        /// <summary>
        /// For each hypothesis with long label "_", removes every key that contains its "v:h" text
        /// (1-based variable, 1-based position).
        /// </summary>
        private void UpdateConstraintsHashTable(Hashtable hashTable) {
            int indexVar = 0;
            int indexHyp = 0;
            string hyp;
            ArrayList list;

            foreach (Variable var in _variableList) {
                indexHyp = 0;
                for (int i = 0; i < var.HypothesisList.Count; i++) {
                    if (var.HypothesisList[i].LongLabel == "_") {
                        hyp = (indexVar + 1) + ":" + (indexHyp + 1);

                        if (IsInConstraintsHashTable(hashTable, hyp)) {
                            list = GetKeysFromPart(hashTable, hyp);
                            for (int j = 0; j < list.Count; j++) {
                                hashTable.Remove(list[j]);
                            }
                        }
                    }
                    indexHyp++;
                }
                indexVar++;
            }
        }

        /// <summary>
        /// Tests whether any key contains the fragment as a substring.
        /// </summary>
        private bool IsInConstraintsHashTable(Hashtable hashTable, String keyPart) {
            IDictionaryEnumerator enu = hashTable.GetEnumerator();

            while (enu.MoveNext()) {
                if (enu.Key.ToString().IndexOf(keyPart) != -1) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects every key that contains the fragment; the caller removes them after the
        /// enumeration ends.
        /// </summary>
        private ArrayList GetKeysFromPart(Hashtable hashTable, string keyPart) {
            ArrayList list = new ArrayList();

            IDictionaryEnumerator enu = hashTable.GetEnumerator();

            while (enu.MoveNext()) {
                if (enu.Key.ToString().IndexOf(keyPart) != -1) {
                    list.Add(enu.Key.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Removes every "_" hypothesis from each variable's list.
        /// </summary>
        private void RemoveHypothesisListFromVar() {
            int indexVar = 0;

            //Remove all "_" from HypothesisList in variable
            foreach (Variable var in _variableList) {
                for (int i = 0; i < var.HypothesisList.Count; i++) {
                    if (var.HypothesisList[i].LongLabel == "_") {
                        // RemoveAt uses the entry's IndexVar as its position.
                        // RefreshHypothesisListInVar renumbers after each removal, so IndexVar
                        // keeps matching the position for the next one.
                        var.HypothesisList.RemoveAt(var.HypothesisList[i].IndexVar);
                        // Steps back so the entry that moved into this slot is checked too.
                        i--;
                        RefreshHypothesisListInVar(var);
                    }
                }
                indexVar++;
            }
        }

        /// <summary>
        /// Renumbers IndexVar from 0 in list order.
        /// </summary>
        private void RefreshHypothesisListInVar(Variable var) {
            int index = 0;
            foreach (Hypothesis hyp in var.HypothesisList) {
                hyp.IndexVar = index;
                index++;
            }
        }

        private void RemoveDeletedHypothesis() {
            foreach (Hypothesis hyp in _hypothesisList) {
                if (hyp.LongLabel == "_") {
                    _hypothesisList.RemoveAt(hyp.Index);
                }
            }
        }

        /// <summary>
        /// True if any variable holds a hypothesis with this long or short label.
        /// </summary>
        private bool DoesExist(string hyp) {
            for (int j = 0; j < _project.VariableList.Count; j++) {
                for (int i = 0; i < _project.VariableList[j].HypothesisList.Count; i++) {
                    if (_project.VariableList[j].HypothesisList[i].LongLabel == hyp || _project.VariableList[j].HypothesisList[i].ShortLabel == hyp) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// In each constraint mode, deletes the scenario shown from the combo, or adds the current
        /// selection as a new scenario. Preference and exclusion need at least 2 hypotheses; kept
        /// needs as many as there are variables. Exceptions are swallowed.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e) {
            try {
                if (_tabMode == 1) { //mode préférence
                    if (_constraintsView) {
                        DeleteScenarioFromList(_preferenceListHashTable, _preferenceList);
                    } else {
                        AddScenarioToList(_preferenceListHashTable, _preferenceList, 2);
                    }

                } else if (_tabMode == 2) { //mode exclusion
                    if (_constraintsView) {
                        DeleteScenarioFromList(_exclusionListHashTable, _exclusionList);
                    } else {
                        AddScenarioToList(_exclusionListHashTable, _exclusionList, 2);
                    }
                } else if (_tabMode == 3) { //mode retenu
                    if (_constraintsView) {
                        DeleteScenarioFromList(_keptListHashTable, _keptList);
                    } else {
                        AddScenarioToList(_keptListHashTable, _keptList, _variableList.Count);
                    }
                }
                _hasChanged = true;
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Finds the scenario matching the selected hypotheses and removes it from the project
        /// list. The combo text, which is the scenario's key, is then removed from the combo and
        /// from the table.
        /// </summary>
        private void DeleteScenarioFromList(Hashtable constraintsHashTable, ScenarioList constraintsList) {
            HypothesisList hypList = new HypothesisList();
            Hypothesis hyp;
            Scenario scenario;
            string key = null;

            for (int i = 0; i < _hypSelectedList.Count; i++) {
                // Each selected hypothesis is located in the project list by long label; the
                // clones only serve to look up the scenario.
                int index = _hypothesisList[((Hypothesis)_hypSelectedList[i]).LongLabel];
                hyp = (Hypothesis)_hypothesisList[index].Clone();
                hypList.Add(hyp);
			}
			           
            scenario=constraintsList.GetScenarioFromHypothesisList(hypList);
            constraintsList.Remove(scenario);
            key = comboBoxListConstraints.Text;
            comboBoxListConstraints.Items.Remove(key);
            comboBoxListConstraints.Text = "";

            constraintsHashTable.Remove(key);

            _hypSelectedList.Clear();
            dataGrid.Refresh();
            comboBoxListConstraints.Refresh();
        }

        /// <summary>
        /// Builds the key from the selection, each variable's 1-based index and its 1-based
        /// position from GetIndexHypothesis, and adds the scenario only if the key is in none of
        /// the three tables. A combination cannot be both a preference and an exclusion, for
        /// example. The selection is cleared whether or not the scenario was added.
        /// </summary>
        private void AddScenarioToList(Hashtable constraintsHashTable, ScenarioList constraintsList, int minHyp) {
            HypothesisList hypList = new HypothesisList();
            Hypothesis hyp;
            Scenario scenario;
            string key = "";
            int indexVar;
            int indexHyp;
            // Too few hypotheses return silently, and the selection is kept.
            if (_hypSelectedList.Count < minHyp)
                return;
            for (int i = 0; i < _hypSelectedList.Count; i++) {
                if (_hypSelectedList[i].ToString().Length > 10) {
                    _hypSelectedList[i].ToString().Substring(0, Math.Min(20, _hypSelectedList[i].ToString().Length));
                }
                int index = _hypothesisList[((Hypothesis)_hypSelectedList[i]).LongLabel];
                hyp = _hypothesisList[index];
                indexVar = hyp.Variable.Index;
                indexHyp = GetIndexHypothesis(hyp);
                // Pairs are joined with two spaces, which is the layout SortKey expects.
                key = key + "  " + (indexVar + 1) + ":" + indexHyp;
                hypList.Add(hyp);
            }
            key=SortKey(key);
            scenario = new Scenario(hypList);

            if (_preferenceList == null) {
                _preferenceList = new ScenarioList();
            }

            //Check si la liste ne contient pas déjà le scénario (en vue d'éviter les doublons)
            if (_preferenceListHashTable.ContainsKey(key) == false && _exclusionListHashTable.ContainsKey(key) == false && _keptListHashTable.ContainsKey(key) == false) {
                // The stored list is a clone, so clearing the selection below leaves it intact.
                constraintsHashTable.Add(key, _hypSelectedList.Clone());
                constraintsList.Add(scenario);
            } else {
                // Names the list that already holds this combination.
                if (_preferenceListHashTable.ContainsKey(key)) {
                    MessageBox.Show(XmlLabelHandler.GetMsg("FormGraphTabHypothesis.ErrorPref"));
                } else if (_exclusionListHashTable.ContainsKey(key)) {
                    MessageBox.Show(XmlLabelHandler.GetMsg("FormGraphTabHypothesis.ErrorExcl"));
                } else if (_keptListHashTable.ContainsKey(key)) {
                    MessageBox.Show(XmlLabelHandler.GetMsg("FormGraphTabHypothesis.ErrorKept"));
                }
            }
            _hypSelectedList.Clear();
            _varSelectedList.Clear();

            // Refills the combo so the new key appears.
            FillConstraintsComboBox(constraintsHashTable);
            dataGrid.Refresh();
        }

        /// <summary>
        /// Selection-sorts the "v:h" pairs by variable number. Split on ':' and ' ' gives slots
        /// like ["", "", "3", "1", "", "1", "2"], so the pairs start at slots 2, 5, 8 and so on.
        /// The input must use the two-space separator written by the key builders; the single-space
        /// output " 1:2 3:1" would not fit this layout.
        /// </summary>
        private string SortKey(string key) {
            //Découpe la clef en utilisant ":"
            string sortedKey = "";
            string[] splitKey;
            int prev = -1;
            int prevVal = 0;
            int prevIndex = 2;

            splitKey = key.Split(new char[] {':',' '});

            //trie du premier
            for(int i = 2; i < splitKey.Length; i+=3 ) {
                // A null slot is a pair already written, so the scan takes the first remaining one
                // as its starting candidate.
                if(splitKey[i] != null) {
                    prev = Convert.ToInt32(splitKey[i].Trim());
                    prevVal = Convert.ToInt32(splitKey[i + 1].Trim());
                    prevIndex = i;
                } else {
                    prev = -1;
                }

                //comparaison avec les autres clefs
                for(int j = 2; j < splitKey.Length; j+=3 ) {
                    if(i != j && splitKey[j] != null) {
                        // A strictly smaller variable number replaces the candidate. In "  3:1
                        // 1:2", the first pass picks 1:2 and the second picks 3:1.
                        if(Convert.ToInt32(splitKey[j]) < prev || prev == -1) {
                            prev = Convert.ToInt32(splitKey[j]);
                            prevVal = Convert.ToInt32(splitKey[j + 1].Trim());
                            prevIndex = j;
                        }
                    }
                }
                
                // Marks the chosen pair as used so later passes skip it.
                splitKey[prevIndex] = null;
                sortedKey = sortedKey + " " + prev + ":" + prevVal;
            }

            return sortedKey;
        }

        /// <summary>
        /// Returns the 1-based position of the first hypothesis with the same short label,
        /// searching the variables in order, or 0 if none matches.
        /// </summary>
        private int GetIndexHypothesis(Hypothesis hyp) {
            int indexHyp;
            foreach (Variable var in _variableList) {
                indexHyp = 0;
                foreach (Hypothesis hyp2 in var.HypothesisList) {
                    indexHyp++;
                    if (hyp2.ShortLabel == hyp.ShortLabel) {
                        return indexHyp;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Validates pending edits first, so the label lookup sees the current grid. It then opens
        /// the hypothesis dialog and, on OK, rewrites that cell. Exceptions are swallowed.
        /// </summary>
        private void buttonDetails_Click(object sender, EventArgs e) 
        {
            try { 

                if (_dataTable.GetChanges() != null) //for any changes
                {
                    ValidateData();
                    UpdateData();
                }

                if (_hypothesisSelected != null)
                {
                    int index;
                    int position;

                    if ((index = _hypothesisList[_hypothesisSelected]) != -1)
                    {
                        Hypothesis hyp = _hypothesisList[index];
                        
                        DialogHypothesis dialogue = new DialogHypothesis(_project, hyp);

                        dialogue.ShowDialog();

                        if (dialogue.DialogResult == DialogResult.OK) 
                        {
                            // Hypothesis columns start at 2, so IndexVar 0 is column 2. The row is
                            // the variable's Index, which must equal its position in the grid.
                            position = hyp.IndexVar + 2;
                            RefreshHypothesisData(hyp.Variable.Index, position);
                        }
                        _hypothesisSelected = null;
                    }
                }
                // The rewritten cell is not left as a pending edit.
                _dataTable.AcceptChanges();
            } catch {
            }
        }

        /// <summary>
        /// Marks the selected hypothesis "_" in both the grid and the object, removes the scenarios
        /// that reference it, and then validates. The read-back skips "_" cells, so the hypothesis
        /// disappears from the list.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e) 
        {
            try 
            {
                if (_dataTable.GetChanges() != null) //for any changes
                {
                    ValidateData();
                    UpdateData();
                }

                if (_hypothesisSelected != null)
                {
                    int index;
                    int position;

                    if ((index = _hypothesisList[_hypothesisSelected]) != -1)
                    {
                        
                        Hypothesis hyp = _hypothesisList[index];

                        position = hyp.IndexVar+2;
                        _dataTable.Rows[hyp.Variable.Index][position] = "_";
                        hyp.LongLabel = "_";

                        // The graph is recomputed with the "_" label before the scenarios are
                        // pruned.
                        _hypothesisList.ComputeGraph(_variableList);
                        UpdateConstraintsLists(hyp);

                        // buttonValidate reads the grid back and redraws it.
                        buttonValidate_Click(sender, e);
                    }
                }
                
                _dataTable.AcceptChanges();

            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void UpdateDataTable(Hypothesis hypothesis) {
            DataRow dr = _dataTable.Rows[hypothesis.Variable.Index];
            for (int j = 0; j < _dataTable.Rows.Count - hypothesis.IndexVar; j++) {
                dr[hypothesis.IndexVar + 2 + j] = dr[hypothesis.IndexVar + 2 + j + 1];
            }
        }
        /// <summary>
        /// Runs UpdateConstraintsList on all three scenario lists.
        /// </summary>
        private void UpdateConstraintsLists(HypothesisList hypothesisList) {
            UpdateConstraintsList(_preferenceList,hypothesisList);
            UpdateConstraintsList(_exclusionList,hypothesisList);
            UpdateConstraintsList(_keptList,hypothesisList);
        }

        /// <summary>
        /// Removes every scenario holding a hypothesis not found in _hypothesisList with ==. After
        /// a rebuild, scenarios that pointed at hypotheses replaced by new objects are dropped.
        /// </summary>
        private void UpdateConstraintsList(ScenarioList constraintsList, HypothesisList hypothesisList) {
            Scenario scenario;
            for(int j=0;j<constraintsList.Count;j++) {
                scenario=constraintsList[j];
                foreach(Hypothesis hyp in scenario.HypothesisList){
                    if (!IsInHypothesisList(hyp)) {
                        constraintsList.Remove(scenario);
                        // Steps back because the next scenario moved into this slot.
                        j--;
                        break;
                    }                    
                }
            }
        }

        /// <summary>
        /// Compares with ==, not by label, so an equal-looking hypothesis object does not count.
        /// </summary>
        private bool IsInHypothesisList(Hypothesis hyp) {
            foreach (Hypothesis hyp2 in _hypothesisList) {
                if (hyp2 == hyp) {   
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the single-hypothesis UpdateConstraintsList on all three lists.
        /// </summary>
        private void UpdateConstraintsLists(Hypothesis hypothesis) {
            UpdateConstraintsList(_preferenceList, hypothesis);
            UpdateConstraintsList(_exclusionList, hypothesis);
            UpdateConstraintsList(_keptList, hypothesis);
        }

        /// <summary>
        /// Removes every scenario that holds this hypothesis, compared with ==; j steps back after
        /// each removal.
        /// </summary>
        private void UpdateConstraintsList(ScenarioList constraintsList, Hypothesis hypothesis) {
            Scenario scenario;
            for (int j = 0; j < constraintsList.Count; j++) {
                scenario = constraintsList[j];
                foreach (Hypothesis hyp in scenario.HypothesisList) {
                    if (hyp == hypothesis) {
                        constraintsList.Remove(scenario);
                        j--;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a stored scenario: the combo text is used as the key, the add button becomes a
        /// delete button, and the stored hypotheses are highlighted. A clone is used, so later
        /// selection changes leave the table entry untouched.
        /// </summary>
        private void comboBoxListConstraints_SelectedIndexChanged(object sender, EventArgs e) {
            _constraintsView = true;

            if (_tabMode == 1) { //mode préférence
                buttonAdd.Text = XmlLabelHandler.GetMsg("DeletePreference");
                _hypSelectedList = (ArrayList)((ArrayList)_preferenceListHashTable[comboBoxListConstraints.Text]).Clone();
            } else if (_tabMode == 2) { //mode exclusion
                buttonAdd.Text = XmlLabelHandler.GetMsg("DeleteExclusion");
                _hypSelectedList = (ArrayList)((ArrayList)_exclusionListHashTable[comboBoxListConstraints.Text]).Clone();
            } else if (_tabMode == 3) {
                buttonAdd.Text = XmlLabelHandler.GetMsg("DeleteKept");
                _hypSelectedList = (ArrayList)((ArrayList)_keptListHashTable[comboBoxListConstraints.Text]).Clone();
            }

            //update the selected hypothesis
            DataTabColoredTextBoxColumn.ListHypSelected = _hypSelectedList;
            // Repaints so the highlight follows the new selection.
            dataGrid.Refresh();
        }

        //Méthode permettant de sauvegarder les hypothéses saisies manuellement
        //et mise à jour des graphes par la suite
        private void buttonValidate_Click(object sender, EventArgs e) {
            // Also called by both delete handlers after they mark a cell "_". Errors are shown and
            // the grid is left as it was.
            try {
                ValidateData();
                UpdateData();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// FillHypothesisList must run first; pruning and BuildScenarios both work on the rebuilt
        /// list.
        /// </summary>
        private void ValidateData() {
            FillHypothesisList();
            if (_project.UseOther) {
                // With UseOther, the adapted list replaces both the project's list and this form's
                // reference.
                _hypothesisList = _project.HypothesisList = _project.AdaptHypothesisList();
            }
            // Drops scenarios whose hypotheses were not kept by the rebuild.
            UpdateConstraintsLists(_hypothesisList);
            _project.BuildScenarios();
        }

        /// <summary>
        /// Closes without reading the grid back, while scenarios added or deleted are already in
        /// the project lists.
        /// </summary>
        private void buttonCancel_Click_1(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Handler of the hidden load button. It adds seven generated hypotheses per variable,
        /// numbered on from the previous variable: with 2 variables, the first gets 0 to 6 and the
        /// second 7 to 13. It then recomputes the graph and redraws.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            int v = 0;
            int vMin = 0;
            int vMax = 7;
            foreach(Variable var in _variableList) {
                v++;
                for(int h = vMin;h < vMax; h++) {
                    _hypothesisList.Add(new Hypothesis("Hyp" + h, "Hypothèse" + h, "", 0, var));
                }
                vMin = vMin + 7;
                // vMax grows by 7 until it reaches variables × 7, which ends the numbering.
                vMax = (vMax >= _variableList.Count * 7) ? vMax = vMin : vMax + 7;
            }
            _hypothesisList.ComputeGraph(_variableList);
            UpdateData();
        }

        /// <summary>
        /// Context-menu version of buttonDetails_Click, without its exception handler.
        /// </summary>
        private void menuItemDetails_Click(object sender, EventArgs e) 
        {
            if (_dataTable.GetChanges() != null) //for any changes
            {
                ValidateData();
                UpdateData();
            }

            if (_hypothesisSelected != null)
            {
                int index;
                int position;

                if ((index = _hypothesisList[_hypothesisSelected]) != -1)
                {
                    Hypothesis hyp = _hypothesisList[index];

                    DialogHypothesis dialogue = new DialogHypothesis(_project, hyp);

                    dialogue.ShowDialog();

                    if (dialogue.DialogResult == DialogResult.OK) 
                    {
                        position = hyp.IndexVar + 2;
                        RefreshHypothesisData(hyp.Variable.Index, position);
                    }
                    _hypothesisSelected = null;
                }
            }
            _dataTable.AcceptChanges();
        }

        /// <summary>
        /// Context-menu version of buttonDelete_Click, without its exception handler.
        /// </summary>
        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            if (_dataTable.GetChanges() != null) //for any changes
            {
                ValidateData();
                UpdateData();
            }

            if (_hypothesisSelected != null)
            {
                int index;
                int position;

                if ((index = _hypothesisList[_hypothesisSelected]) != -1)
                {
                    Hypothesis hyp = _hypothesisList[index];

                    position = hyp.IndexVar+2;
                    _dataTable.Rows[hyp.Variable.Index][position] = "_";
                    hyp.LongLabel = "_";

                    _hypothesisList.ComputeGraph(_variableList);
                    UpdateConstraintsLists(hyp);

                    buttonValidate_Click(sender, e);
                }
            }

            _dataTable.AcceptChanges();
        }
        #endregion
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// -1 reads as the first column, 0.
        /// </summary>
        public int FirstCol {
            get {
                if(_firstCol==-1) {
                    return 0;
                } else {
                    return _firstCol;
                }
            }
            set {
                _firstCol=value;
            }
        }

        /// <summary>
        /// -1 reads as the last column index: 9 columns give 8.
        /// </summary>
        public int LastCol {
            get {
                if(_lastCol==-1) {
                    return _dataTable.Columns.Count-1;
                } else {
                    return _lastCol;
                }
            }
            set {
                _lastCol=value;
            }
        }

        /// <summary>
        /// -1 reads as row 0.
        /// </summary>
        public int FirstRow {
            get {
                if (_firstRow == -1) {
                    return 0;
                } else {
                    return _firstRow;
                }
            }
            set {
                _firstRow = value;
            }
        }

        /// <summary>
        /// -1 reads as the last row index of the current table.
        /// </summary>
        public int LastRow {
            get {
                if (_lastRow == -1) {
                    return _dataTable.Rows.Count-1;
                } else {
                    return _lastRow;
                }
            }
            set {
                _lastRow = value;
            }
        }

        /// <summary>
        /// Size of the domain column text measured with the form's own font, using a throwaway
        /// panel's Graphics.
        /// </summary>
        public SizeF RowHeaderGDISize {
            get {
                using (Panel panel = new Panel())
                using (Graphics g = Graphics.FromHwnd(panel.Handle))
                    return GetMaxCellSize(g,_dataTable,this.Font);
            }
        }

        /// <summary>
        /// Passes a vertical right-to-left format to GetMaxTitleSize for the header size.
        /// </summary>
        public SizeF ColHeaderGDISize {
            get {
                using (Panel panel = new Panel())
                using (Graphics g = Graphics.FromHwnd(panel.Handle))
                using (StringFormat drawFormat = new StringFormat()) {
                    drawFormat.FormatFlags=StringFormatFlags.DirectionRightToLeft|StringFormatFlags.DirectionVertical;
                    return GetMaxTitleSize(g,GraphAdaptatorDataGrid.Font,drawFormat);
                }
            }
        }

        /// <summary>
        /// Width is the widest cell text in columns 1 + FirstCol through LastCol, plus 6 pixels,
        /// with "_" cells ignored. With the defaults, that means columns 1 to 8. The height comes
        /// from measuring the domain column.
        /// </summary>
        public SizeF CellGDISize {
            get {
                int width = 0;
                Panel panel = new Panel();
                Graphics g = Graphics.FromHwnd(panel.Handle);
                DataTable mat = _dataTable;
                Font font = GraphAdaptatorDataGrid.Font;

                for(int row=0;row<mat.Rows.Count;row++) {
                    for(int col=1+FirstCol;col<LastCol+1;col++) {
                        if(mat.Rows[row].ItemArray[col].ToString() != "_") {
                            if(width<(int) g.MeasureString(mat.Rows[row].ItemArray[col].ToString(),font).Width+6) {
                                SizeF sizeF=g.MeasureString(mat.Rows[row].ItemArray[col].ToString(),font);
                                width=(int) sizeF.Width+6;
                            }
                        }
                    }
                }
                // The column header size acts as a minimum width.
                SizeF colHeaderSize = ColHeaderGDISize;

                if (width < colHeaderSize.Width) {
                    width = Convert.ToInt32(colHeaderSize.Width);
                }

                SizeF cellSize = new SizeF(width,GetMaxCellSize(g,mat,font).Height);
                g.Dispose();
                panel.Dispose();
                return cellSize;
            }
        }
        #endregion
    }
}
