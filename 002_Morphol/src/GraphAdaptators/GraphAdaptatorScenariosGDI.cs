/*
 * Draws the project's domains, variables and viewed scenarios in a GDI scenario form that is
 * created once and reused. FormGraphObject builds the form on its first call, registers this
 * adaptor with the project under its type and caches the form. ComputeAndDrawGraph then passes in
 * the current lists and refreshes the form. Domain, variable and hypothesis representations
 * default to the short form.
 */
using System.Drawing;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorScenariosGDI : GraphAdaptator
    {
        private Font _fontText;
        private RepresentationType _representationTypeDomain = RepresentationType.shortRepresentation;
        private RepresentationType _representationTypeVariable = RepresentationType.shortRepresentation;
        private RepresentationType _representationTypeHypothesis = RepresentationType.shortRepresentation;


        public GraphAdaptatorScenariosGDI(Project project) : base(project)
        {
            this.FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows");
            _fontText = this.Font;
        }

        public override FormGraph FormGraphObject()
        {
            // Later calls return the cached form, so the project registration below happens only
            // on the call that builds the form.
            if (_formGraph != null)
                return _formGraph;

            FormGraphScenariosGDI graph = new FormGraphScenariosGDI(this, this._project);
            graph.Text = this.FormTitle;
            // The form becomes an MDI child only when the project has a parent form and the form
            // is meant to be shown.
            if(this._project.ParentForm != null && this._showFormGraph)
                graph.MdiParent = this._project.ParentForm;
            this._formGraph = graph;	
            
            this._project.ObservedObjectAdd(this.GetType(), this);
            return graph;
        }

        protected override void ComputeAndDrawGraph()
        {
            FormGraphScenariosGDI graph = (FormGraphScenariosGDI)this.FormGraphObject();
            // The font is re-read at each draw, so a FontText value set from outside is replaced
            // here by the adaptor's Font.
            this._fontText = this.Font;
            graph.DomainList = this._project.DomainList;
            graph.VariableList = this._project.VariableList;
            graph.ScenarioList = this._project.ViewScenarioList;
            graph.UpdateData();
            if (this._showFormGraph)
                graph.Show();
        }

        public RepresentationType RepresentationTypeDomain
        {
            get{return _representationTypeDomain;}
            set{_representationTypeDomain = value;}
        }

        public RepresentationType RepresentationTypeVariable
        {
            get{return _representationTypeVariable;}
            set{_representationTypeVariable = value;}
        }

        public RepresentationType RepresentationTypeHypothesis
        {
            get{return _representationTypeHypothesis;}
            set{_representationTypeHypothesis = value;}
        }

        public Font FontText
        {
            get {return _fontText;}
            set {_fontText = value;}
        }
    }
}
