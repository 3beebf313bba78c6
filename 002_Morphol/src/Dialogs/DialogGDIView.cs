/*
 * Shows a small settings dialog where the user picks how domain, variable and hypothesis labels
 * are drawn (long label, short label or number) for one graph adaptator, and chooses its font. A
 * constructor decides which of three adaptator fields to fill, either from a flag or from the
 * adaptator's runtime type name. SetXmlText then loads each combo with the three localized choices
 * in a fixed order, and the type-name constructor preselects them from the adaptator's current
 * settings. Each combo's SelectedIndexChanged handler maps the chosen text back to a
 * RepresentationType and writes it to the same adaptator at once, so edits apply before OK or
 * Cancel is pressed. The font button hands the adaptator to the project for font selection and
 * keeps the result in modifiedFont.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;

using Morphol.GraphAdaptators;

namespace Morphol.Dialogs
{
    /// <summary>
    /// Description résumée de DialogGDIView.
    /// </summary>
    public class DialogGDIView : CopyrightedForm
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox groupBoxViewModification;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ComboBox comboBoxDomainLabel;
        private System.Windows.Forms.ComboBox comboBoxVariableLabel;
        private System.Windows.Forms.ComboBox comboBoxHypothesisLabel;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.Label labelVariable;
        private System.Windows.Forms.Label labelHypothesis;
        /// <summary>
        /// A constructor sets at most one of these three fields; the update and selection
        /// dispatchers test Array first, then List, and otherwise use the plain GDI field.
        /// </summary>
        private GraphAdaptatorScenariosGDIArray _graphAdaptatorGDIArray;
        private GraphAdaptatorScenariosGDIList _graphAdaptatorGDIList;
        private GraphAdaptatorScenariosGDI _graphAdaptatorGDI;
        /// <summary>
        /// Simple name of the adaptator's runtime type; only the (adaptator, project) constructor
        /// fills it, so it stays empty otherwise.
        /// </summary>
        string _strGraphAdaptatorType = string.Empty ;
        private Project _project;
        /// <summary>
        /// Font captured after a successful project font selection; it is null until then and is
        /// never set by the hypothesis-table font branch.
        /// </summary>
        private System.Drawing.Font _modifiedFont;

        /// <summary>
        /// True when the dialog edits the hypothesis table: the font button is hidden and every
        /// combo handler ignores changes.
        /// </summary>
        private bool _tabHyp;
        /// <summary>
        /// Used only by the hypothesis-table branch of buttonFont_Click; the designer caps its size
        /// at 30.
        /// </summary>
        private System.Windows.Forms.FontDialog fontDialog;
        private GraphAdaptator _adaptator;


        /// <summary>
        /// Designer constructor: builds the controls only, with no adaptator, no localized texts
        /// and empty combo lists.
        /// </summary>
        public DialogGDIView()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Edits a plain GDI adaptator, or the hypothesis table when tabHyp is true; no
        /// preselection is made here, so the combos start with no item selected.
        /// </summary>
        public DialogGDIView(Project project, GraphAdaptator adaptator, bool tabHyp)
        {

            InitializeComponent();
            _tabHyp = tabHyp;
            _adaptator = adaptator;
            _project = project;

            if (_tabHyp == false)
            {
                // Explicit cast, so an adaptator of any other type throws InvalidCastException
                // here when tabHyp is false.
                this._graphAdaptatorGDI = (GraphAdaptatorScenariosGDI)(adaptator);
            }
            else
            {
                // In this mode no adaptator field is set and the font button is hidden.
                this.buttonFont.Visible = false;
            }

            // Fills the labels and the three combo item lists; it must run after
            // InitializeComponent, which creates the controls it writes to.
            this.SetXmlText();

        }

        /// <summary>
        /// Works out which adaptator field to fill from the runtime type name instead of a flag;
        /// _tabHyp stays false here, so combo changes are always written back.
        /// </summary>
        public DialogGDIView(GraphAdaptator adaptator, Project project)
        {
            // Type.ToString gives the full name including its namespace, for example "A.B.X".
            string GraphAdaptatorType = adaptator.GetType().ToString();
            int iPoint = GraphAdaptatorType.LastIndexOf(".");

            // A name without any dot makes LastIndexOf return -1, and the constructor then leaves
            // before InitializeComponent, so no control is created.
            if (iPoint < 0)
            {
                return;
            }

            // Keeps everything after the last dot: for "A.B.X", iPoint is 3 and Length is 5, so
            // Substring(4, 1) yields "X".
            GraphAdaptatorType = GraphAdaptatorType.Substring
                (iPoint + 1, GraphAdaptatorType.Length - (iPoint + 1));

            InitializeComponent();

            // Runs before updateComboBoxes because that method indexes Items[0] to Items[2], which
            // exist only after SetXmlText has added the three choices.
            this.SetXmlText();

            this._project = project;
            this._strGraphAdaptatorType = GraphAdaptatorType;


            // Matching is on the exact runtime type name, so a subclass of these adaptators
            // matches no case and leaves all three fields null.
            switch (this._strGraphAdaptatorType)
            {
                case "GraphAdaptatorScenariosGDIArray":
                    this._graphAdaptatorGDIArray = (GraphAdaptatorScenariosGDIArray)adaptator;
                    break;
                case "GraphAdaptatorScenariosGDI":
                    this._graphAdaptatorGDI = (GraphAdaptatorScenariosGDI)adaptator;
                    break;
                case "GraphAdaptatorScenariosGDIList":
                    this._graphAdaptatorGDIList = (GraphAdaptatorScenariosGDIList)adaptator;

                    // For the list adaptator only the hypothesis choice is shown; the domain and
                    // variable controls are hidden but still receive a selection from
                    // updateComboBoxesGDIList, and the form shrinks to 300 by 168, the designer's
                    // MinimumSize.
                    this.comboBoxDomainLabel.Visible = false;
                    this.labelDomain.Visible = false;
                    this.comboBoxVariableLabel.Visible = false;
                    this.labelVariable.Visible = false;

                    //la longueur en moins de  "Longueur"doit correspondre
                    //à la différence de taille entre les listes et arrays

                    this.Size = new System.Drawing.Size(300, 168);
                    break;
            }


            // Setting SelectedItem in code raises SelectedIndexChanged, so each preselection also
            // writes the same representation back to the adaptator through the handlers.
            this.updateComboBoxes();

        }

        //Permet d'internationnaliser la form.
        private void SetXmlText()
        {

            // On affecte le titre à la form.
            Text = XmlLabelHandler.GetMsg("ToolTip.Property");

            // On affecte le nom du group box.
            groupBoxViewModification.Text = XmlLabelHandler.GetMsg("Config");

            // On affecte les label avec les bons termes.
            labelDomain.Text = XmlLabelHandler.GetMsg("Domains");
            labelVariable.Text = XmlLabelHandler.GetMsg("Variables");
            labelHypothesis.Text = XmlLabelHandler.GetMsg("Hypothesiss");

            // On attribut à chaque bouton le texte associé au bonne langue.
            buttonFont.Text = XmlLabelHandler.GetMsg("DialogChooseItems.FontSelection");
            buttonOk.Text = XmlLabelHandler.GetMsg("OK");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");

            // On affecte les éléments des combo box dans chaque langue.
            comboBoxHypothesisLabel.Items.AddRange
            (new object[] {XmlLabelHandler.GetMsg("Element.LongLabel"),
                          XmlLabelHandler.GetMsg("Element.ShortLabel"),
                          XmlLabelHandler.GetMsg("Num")});

            // The order long, short, number fixes indexes 0, 1 and 2, which the update methods
            // rely on; AddRange appends, so each combo must be filled only once or the choices
            // appear twice.
            comboBoxVariableLabel.Items.AddRange
             (new object[] {XmlLabelHandler.GetMsg("Element.LongLabel"),
                           XmlLabelHandler.GetMsg("Element.ShortLabel"),
                           XmlLabelHandler.GetMsg("Num")});

            comboBoxDomainLabel.Items.AddRange
            (new object[] {XmlLabelHandler.GetMsg("Element.LongLabel"),
                          XmlLabelHandler.GetMsg("Element.ShortLabel"),
                          XmlLabelHandler.GetMsg("Num")});
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose(); the base form
            // always frees its own resources afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps each of the GDI adaptator's three RepresentationType values to the item at the
        /// matching index; a value outside the three cases leaves that combo's selection as it was.
        /// </summary>
        private void updateComboBoxesGDI()
        {
            RepresentationType representationType;
            representationType = this._graphAdaptatorGDI.RepresentationTypeDomain;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[2];
                    break;
            }


            representationType = this._graphAdaptatorGDI.RepresentationTypeVariable;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[1];
                    break;

                case RepresentationType.numberRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[2];
                    break;
            }
            representationType = this._graphAdaptatorGDI.RepresentationTypeHypothesis;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[2];
                    break;
            }
        }


        /// <summary>
        /// Same mapping as updateComboBoxesGDI, reading the three settings from the array
        /// adaptator.
        /// </summary>
        private void updateComboBoxesGDIArray()
        {
            RepresentationType representationType;
            representationType = this._graphAdaptatorGDIArray.RepresentationTypeDomain;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[1];
                    break;

                // La troisième représentation est le système numérique

                case RepresentationType.numberRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[2];
                    break;
            }

            representationType = this._graphAdaptatorGDIArray.RepresentationTypeVariable;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[2];
                    break;
            }
            representationType = this._graphAdaptatorGDIArray.RepresentationTypeHypothesis;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[2];
                    break;
            }
        }

        /// <summary>
        /// Same mapping, read from the list adaptator; the domain and variable combos are set even
        /// though they are hidden for this type.
        /// </summary>
        private void updateComboBoxesGDIList()
        {
            RepresentationType representationType;
            representationType = this._graphAdaptatorGDIList.RepresentationTypeDomain;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[1];
                    break;

                case RepresentationType.numberRepresentation:
                    this.comboBoxDomainLabel.SelectedItem = this.comboBoxDomainLabel.Items[2];
                    break;
            }

            representationType = this._graphAdaptatorGDIList.RepresentationTypeVariable;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxVariableLabel.SelectedItem = this.comboBoxVariableLabel.Items[2];
                    break;
            }
            representationType = this._graphAdaptatorGDIList.RepresentationTypeHypothesis;
            switch (representationType)
            {
                case RepresentationType.longRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[0];
                    break;
                case RepresentationType.shortRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[1];
                    break;
                case RepresentationType.numberRepresentation:
                    this.comboBoxHypothesisLabel.SelectedItem = this.comboBoxHypothesisLabel.Items[2];
                    break;
            }
        }

        /// <summary>
        /// Chooses the update method by which adaptator field is set; when neither Array nor List
        /// is set, it uses the GDI version, which expects _graphAdaptatorGDI to be non-null.
        /// </summary>
        private void updateComboBoxes()
        {
            if (this._graphAdaptatorGDIArray != null)
            {
                this.updateComboBoxesGDIArray();
            }
            else if(this._graphAdaptatorGDIList != null)
            {
                this.updateComboBoxesGDIList();
            }
            else
            {
                this.updateComboBoxesGDI();
            }
        }

        /// <summary>
        /// On a modal form, setting DialogResult closes it; representation changes were already
        /// written by the combo handlers.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Compares the selected text with the localized strings rather than using the index; if
        /// two messages were identical the first branch (long) wins, and text matching none leaves
        /// the adaptator unchanged.
        /// </summary>
        private void comboBoxDomainLabel_SelectedIndexChangedGDI(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDI.RepresentationTypeDomain = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDI.RepresentationTypeDomain = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDI.RepresentationTypeDomain = RepresentationType.numberRepresentation;
            }
        }

        /// <summary>
        /// Same text mapping, written to the array adaptator's domain setting.
        /// </summary>
        private void comboBoxDomainLabel_SelectedIndexChangedGDIArray(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeDomain = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeDomain = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeDomain = RepresentationType.numberRepresentation;
            }
        }

        /// <summary>
        /// Same text mapping, written to the list adaptator's domain setting.
        /// </summary>
        private void comboBoxDomainLabel_SelectedIndexChangedGDIList(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeDomain = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeDomain = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeDomain = RepresentationType.numberRepresentation;
            }
        }

        /// <summary>
        /// Ignored in hypothesis-table mode; otherwise reads the selected item's text and forwards
        /// it to the variant for whichever adaptator field is set, Array first, then List, then
        /// GDI.
        /// </summary>
        private void comboBoxDomainLabel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_tabHyp == false)
            {
                // Indexing with SelectedIndex relies on this event being raised only after an item
                // has been chosen, since the index is -1 when nothing is selected.
                string strItem = (string)this.comboBoxDomainLabel.Items[this.comboBoxDomainLabel.SelectedIndex];

                if (this._graphAdaptatorGDIArray != null)
                {
                    comboBoxDomainLabel_SelectedIndexChangedGDIArray(strItem);
                }
                else if (this._graphAdaptatorGDIList != null)
                {
                    comboBoxDomainLabel_SelectedIndexChangedGDIList(strItem);
                }
                else
                {
                    comboBoxDomainLabel_SelectedIndexChangedGDI(strItem);
                }
            }
        }

        /// <summary>
        /// Repeats the _tabHyp check already made by its caller, then maps the text the same way as
        /// the domain variant.
        /// </summary>
        private void comboBoxVariableLabel_SelectedIndexChangedGDI(string str)
        {

            if (this._tabHyp == false)
            {
                if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
                {
                    this._graphAdaptatorGDI.RepresentationTypeVariable = RepresentationType.longRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
                {
                    this._graphAdaptatorGDI.RepresentationTypeVariable = RepresentationType.shortRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Num"))
                {
                    this._graphAdaptatorGDI.RepresentationTypeVariable = RepresentationType.numberRepresentation;
                }
            }

        }

        private void comboBoxVariableLabel_SelectedIndexChangedGDIArray(string str)
        {
            if (this._tabHyp == false)
            {
                if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
                {
                    this._graphAdaptatorGDIArray.RepresentationTypeVariable = RepresentationType.longRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
                {
                    this._graphAdaptatorGDIArray.RepresentationTypeVariable = RepresentationType.shortRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Num"))
                {
                    this._graphAdaptatorGDIArray.RepresentationTypeVariable = RepresentationType.numberRepresentation;
                }
            }
        }

        private void comboBoxVariableLabel_SelectedIndexChangedGDIList(string str)
        {
            if (this._tabHyp == false)
            {
                if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
                {
                    this._graphAdaptatorGDIList.RepresentationTypeVariable = RepresentationType.longRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
                {
                    this._graphAdaptatorGDIList.RepresentationTypeVariable = RepresentationType.shortRepresentation;
                }
                else if (str == XmlLabelHandler.GetMsg("Num"))
                {
                    this._graphAdaptatorGDIList.RepresentationTypeVariable = RepresentationType.numberRepresentation;
                }
            }
        }


        /// <summary>
        /// Same guard and dispatch order as the domain handler, applied to the variable setting.
        /// </summary>
        private void comboBoxVariableLabel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_tabHyp == false)
            {
                string strItem = (string)this.comboBoxVariableLabel.Items[this.comboBoxVariableLabel.SelectedIndex];

                if (this._graphAdaptatorGDIArray != null)
                {
                    comboBoxVariableLabel_SelectedIndexChangedGDIArray(strItem);
                }
                else if (this._graphAdaptatorGDIList != null)
                {
                    comboBoxVariableLabel_SelectedIndexChangedGDIList(strItem);
                }
                else
                {
                    comboBoxVariableLabel_SelectedIndexChangedGDI(strItem);
                }
            }

        }

        /// <summary>
        /// The hypothesis variants have no guard of their own and depend on the caller's _tabHyp
        /// check.
        /// </summary>
        private void comboBoxHypothesisLabel_SelectedIndexChangedGDI(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDI.RepresentationTypeHypothesis = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDI.RepresentationTypeHypothesis = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDI.RepresentationTypeHypothesis = RepresentationType.numberRepresentation;
            }
        }

        private void comboBoxHypothesisLabel_SelectedIndexChangedGDIArray(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeHypothesis = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeHypothesis = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDIArray.RepresentationTypeHypothesis = RepresentationType.numberRepresentation;
            }
        }

        private void comboBoxHypothesisLabel_SelectedIndexChangedGDIList(string str)
        {
            if (str == XmlLabelHandler.GetMsg("Element.LongLabel"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeHypothesis = RepresentationType.longRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Element.ShortLabel"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeHypothesis = RepresentationType.shortRepresentation;
            }
            else if (str == XmlLabelHandler.GetMsg("Num"))
            {
                this._graphAdaptatorGDIList.RepresentationTypeHypothesis = RepresentationType.numberRepresentation;
            }
        }

        /// <summary>
        /// Same dispatch; in hypothesis-table mode the hypothesis choice is not applied to any
        /// adaptator either.
        /// </summary>
        private void comboBoxHypothesisLabel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_tabHyp == false)
            {
                string strItem = (string)this.comboBoxHypothesisLabel.Items[this.comboBoxHypothesisLabel.SelectedIndex];

                if (this._graphAdaptatorGDIArray != null)
                {
                    comboBoxHypothesisLabel_SelectedIndexChangedGDIArray(strItem);
                }
                else if (this._graphAdaptatorGDIList != null)
                {
                    comboBoxHypothesisLabel_SelectedIndexChangedGDIList(strItem);
                }
                else
                {
                    comboBoxHypothesisLabel_SelectedIndexChangedGDI(strItem);
                }
            }

        }

        /// <summary>
        /// Closes with Cancel; changes already pushed by the combo handlers stay on the adaptator,
        /// since nothing here restores them.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Uses the same Array, List, GDI priority; each adaptator branch lets the project run the
        /// font selection and captures the adaptator's Font only when that call returns true.
        /// </summary>
        private void buttonFont_Click(object sender, System.EventArgs e)
        {
            if (this._graphAdaptatorGDIArray != null)
            {

                if (this._project.PropertyFontSelection(this._graphAdaptatorGDIArray))
                {
                    // _modifiedFont keeps the last accepted font, so a later selection that
                    // returns false leaves it unchanged.
                    _modifiedFont = this._graphAdaptatorGDIArray.Font;
                }
            }

            else if (this._graphAdaptatorGDIList != null)
            {
                if (this._project.PropertyFontSelection(this._graphAdaptatorGDIList))
                {
                   this._modifiedFont = this._graphAdaptatorGDIList.Font;
                }
            }

            else if (this._graphAdaptatorGDI != null)
            {
                if (this._project.PropertyFontSelection(this._graphAdaptatorGDI))
                {
                    _modifiedFont = this._graphAdaptatorGDI.Font;
                }
            }

            else if (_tabHyp)
            {
                // Hypothesis-table branch: the dialog starts from the static Font of
                // GraphAdaptatorTabHypothesis and writes back to it only on OK, leaving
                // _modifiedFont untouched.
                fontDialog.Font = GraphAdaptatorTabHypothesis.Font;

                // ShowDialog returns OK only when the user confirms a font choice.
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    GraphAdaptatorTabHypothesis.Font = fontDialog.Font;
                }
            }
        }

        /// <summary>
        /// Null until a font selection on one of the adaptator branches succeeds.
        /// </summary>
        public System.Drawing.Font modifiedFont
        {
            get
            {
                return _modifiedFont;
            }
        }

        /// <summary>
        /// Assigning replaces only the field: the control placed in the group box and its event
        /// subscription stay with the previous instance, while the update methods and handlers then
        /// read the new one.
        /// </summary>
        public ComboBox ComboBoxDomainLabel
        {
            set
            {
                this.comboBoxDomainLabel = value;
            }

            get
            {
                return this.comboBoxDomainLabel;
            }
        }

        /// <summary>
        /// Same behaviour as ComboBoxDomainLabel, for the variable combo.
        /// </summary>
        public ComboBox ComboBoxVariableLabel
        {
            set
            {
                this.comboBoxVariableLabel = value;
            }

            get
            {
                return this.comboBoxVariableLabel;
            }
        }

        /// <summary>
        /// Same behaviour as ComboBoxDomainLabel, for the hypothesis combo.
        /// </summary>
        public ComboBox ComboBoxHypothesisLabel
        {
            set
            {
                this.comboBoxHypothesisLabel = value;
            }

            get
            {
                return this.comboBoxHypothesisLabel;
            }
        }
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogGDIView));
            this.groupBoxViewModification = new System.Windows.Forms.GroupBox();
            this.labelHypothesis = new System.Windows.Forms.Label();
            this.comboBoxHypothesisLabel = new System.Windows.Forms.ComboBox();
            this.labelVariable = new System.Windows.Forms.Label();
            this.comboBoxVariableLabel = new System.Windows.Forms.ComboBox();
            this.labelDomain = new System.Windows.Forms.Label();
            this.comboBoxDomainLabel = new System.Windows.Forms.ComboBox();
            this.buttonFont = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.groupBoxViewModification.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 198);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(292, 16);
            // 
            // groupBoxViewModification
            // 
            this.groupBoxViewModification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxViewModification.Controls.Add(this.labelHypothesis);
            this.groupBoxViewModification.Controls.Add(this.comboBoxHypothesisLabel);
            this.groupBoxViewModification.Controls.Add(this.labelVariable);
            this.groupBoxViewModification.Controls.Add(this.comboBoxVariableLabel);
            this.groupBoxViewModification.Controls.Add(this.labelDomain);
            this.groupBoxViewModification.Controls.Add(this.comboBoxDomainLabel);
            this.groupBoxViewModification.Controls.Add(this.buttonFont);
            this.groupBoxViewModification.Location = new System.Drawing.Point(8, 4);
            this.groupBoxViewModification.Name = "groupBoxViewModification";
            this.groupBoxViewModification.Size = new System.Drawing.Size(280, 160);
            this.groupBoxViewModification.TabIndex = 8;
            this.groupBoxViewModification.TabStop = false;
            this.groupBoxViewModification.Text = "Personnalisation";
            // 
            // labelHypothesis
            // 
            this.labelHypothesis.Location = new System.Drawing.Point(40, 88);
            this.labelHypothesis.Name = "labelHypothesis";
            this.labelHypothesis.Size = new System.Drawing.Size(96, 16);
            this.labelHypothesis.TabIndex = 10;
            this.labelHypothesis.Text = "Hypothèses : ta race";
            // 
            // comboBoxHypothesisLabel
            // 
            this.comboBoxHypothesisLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxHypothesisLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHypothesisLabel.Location = new System.Drawing.Point(136, 88);
            this.comboBoxHypothesisLabel.Name = "comboBoxHypothesisLabel";
            this.comboBoxHypothesisLabel.Size = new System.Drawing.Size(104, 21);
            this.comboBoxHypothesisLabel.TabIndex = 9;
            this.comboBoxHypothesisLabel.SelectedIndexChanged += new System.EventHandler(this.comboBoxHypothesisLabel_SelectedIndexChanged);
            // 
            // labelVariable
            // 
            this.labelVariable.Location = new System.Drawing.Point(40, 56);
            this.labelVariable.Name = "labelVariable";
            this.labelVariable.Size = new System.Drawing.Size(72, 16);
            this.labelVariable.TabIndex = 8;
            this.labelVariable.Text = "Variables :";
            // 
            // comboBoxVariableLabel
            // 
            this.comboBoxVariableLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVariableLabel.Location = new System.Drawing.Point(136, 56);
            this.comboBoxVariableLabel.Name = "comboBoxVariableLabel";
            this.comboBoxVariableLabel.Size = new System.Drawing.Size(104, 21);
            this.comboBoxVariableLabel.TabIndex = 7;
            this.comboBoxVariableLabel.SelectedIndexChanged += new System.EventHandler(this.comboBoxVariableLabel_SelectedIndexChanged);
            // 
            // labelDomain
            // 
            this.labelDomain.Location = new System.Drawing.Point(40, 24);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(72, 16);
            this.labelDomain.TabIndex = 6;
            this.labelDomain.Text = "Domaines :";
            // 
            // comboBoxDomainLabel
            // 
            this.comboBoxDomainLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDomainLabel.Location = new System.Drawing.Point(136, 24);
            this.comboBoxDomainLabel.Name = "comboBoxDomainLabel";
            this.comboBoxDomainLabel.Size = new System.Drawing.Size(104, 21);
            this.comboBoxDomainLabel.TabIndex = 3;
            this.comboBoxDomainLabel.SelectedIndexChanged += new System.EventHandler(this.comboBoxDomainLabel_SelectedIndexChanged);
            // 
            // buttonFont
            // 
            this.buttonFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFont.Location = new System.Drawing.Point(8, 120);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(264, 23);
            this.buttonFont.TabIndex = 2;
            this.buttonFont.Text = "Choix de la police de caractère";
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(208, 176);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(120, 176);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // fontDialog
            // 
            this.fontDialog.MaxSize = 30;
            // 
            // DialogGDIView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 214);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxViewModification);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(300, 248);
            this.MinimumSize = new System.Drawing.Size(300, 168);
            this.Name = "DialogGDIView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paramètres d\'affichage";
            this.Controls.SetChildIndex(this.groupBoxViewModification, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.groupBoxViewModification.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
