using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.FormGraphs;
using System.Drawing;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorScenariosGDIArray : GraphAdaptator
    {
        #region Attributes
        Font _GDIArrayFont = new Font("Arial", 8);
        /// <summary>
        /// No font is assigned here, so the caption font stays null until set through
        /// GDICaptionFont.
        /// </summary>
        Font _GDIArrayCaptionFont;
        Font _GDIArrayCopyrightFont = new Font("Arial Unicode Ms", 6);
        string _GDIArrayCopyrightText = "© WELVETEC-QUANENIX-MORPHOL";
        string _GDIArrayCaptionText = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray");

        /// <summary>
        /// Each level of the grid (domain, variable, hypothesis) starts with the short
        /// representation.
        /// </summary>
        RepresentationType _representationTypeDomain = RepresentationType.shortRepresentation;
        RepresentationType _representationTypeVariable = RepresentationType.shortRepresentation;
        RepresentationType _representationTypeHypothesis = RepresentationType.shortRepresentation;
        /// <summary>
        /// Holds the selection only while no window exists; once it does, Selection reads and
        /// writes the window's value instead.
        /// </summary>
        int _selection = int.MinValue;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the scenarions result grid.
        /// </summary>
        /// <param name="project">The current project.</param>
        public GraphAdaptatorScenariosGDIArray(Project project) : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray");
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Make the form to represent the data, like an observer / observable pattern.
        /// </summary>
        /// <returns></returns>
        public override FormGraph FormGraphObject()
        {
            if (_formGraph != null)
            {
                return _formGraph;
            }
            FormGraphScenariosGDIArray fg = new FormGraphScenariosGDIArray( this, _project);
            fg.Text = FormTitle;
            if (_project.ParentForm != null && _showFormGraph)
                fg.MdiParent = _project.ParentForm;

            _formGraph = fg;
            _project.ObservedObjectAdd(this.GetType(), this);
            return fg;
        }

        /// <summary>
        /// Update the data on the form, like an observer / observable pattern.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            FormGraphScenariosGDIArray fg = (FormGraphScenariosGDIArray)FormGraphObject();
            fg.DomainList = _project.DomainList;
            fg.VariableList = _project.VariableList;
            // ViewScenarioList is passed rather than ScenarioList.
            fg.ScenarioList = _project.ViewScenarioList;
            fg.UpdateData();

            // With _showFormGraph false the grid is filled but not displayed, as
            // GraphAdaptatorTabHypothesis does for clipboard and Word export.
            if( _showFormGraph)
                fg.Show();
        }
        #endregion



        #region Properties

        public RepresentationType RepresentationTypeDomain
        {
            get { return _representationTypeDomain; }
            set { _representationTypeDomain = value; }
        }

        public RepresentationType RepresentationTypeVariable
        {
            get { return _representationTypeVariable; }
            set { _representationTypeVariable = value; }
        }

        public RepresentationType RepresentationTypeHypothesis
        {
            get { return _representationTypeHypothesis; }
            set { _representationTypeHypothesis = value; }
        }

        public Font GDIFont
        {
            get { return _GDIArrayFont; }
            set { _GDIArrayFont = value; }
        }

        public Font GDICaptionFont
        {
            get { return _GDIArrayCaptionFont; }
            set { _GDIArrayCaptionFont = value; }
        }

        public string GDICaptionText
        {
            // The caption follows the current FormTitle, so a caller that swaps FormTitle, as
            // GraphAdaptatorTabHypothesis does during export, changes the caption too.
            get { return _formTitle; }
        }

        public Font GDICopyrightFont
        {
            get { return _GDIArrayCopyrightFont; }
        }
        public string GDICopyrightText
        {
            get { return _GDIArrayCopyrightText; }
        }

        public int Selection
        {
            get
            {
                // Once a window exists, reads go to it, so the value kept in _selection is seen
                // only while no window is open.
                if (_formGraph != null)
                    return ((FormGraphScenariosGDIArray)_formGraph).Selection;
                else
                    return _selection;
            }
            set
            {
                // Writing to an existing window leaves _selection unchanged.
                if (_formGraph != null)
                    ((FormGraphScenariosGDIArray)_formGraph).Selection = value;
                else
                    _selection = value;
            }
        }
        #endregion

    }

}
