/*
 * Models a variable that belongs to one domain and owns the ordered list of its hypotheses. The
 * Domain setter keeps the domain's variable list in step with the link, moving the variable from
 * the old domain's list to the new one's. XML stores only the labels and the domain's short label;
 * after loading, DomainShortLabel returns the saved label until a Domain is assigned.
 */
using System;
using System.Collections;
using System.Xml;
using Morphol.ElementLists;
using WordDocumentEditor;

namespace Morphol.Elements
{
    /// <summary>
    /// Variable Class
    /// Inherits from Element
    /// A variable belongs to a domain and owns its ordered list of hypotheses.
    /// </summary>
    public class Variable : Element
    {
        #region Attributes
        private Domain _domain;
        private string _domainShortLabel = "";
        /// <summary>
        /// Filled by Hypothesis.Variable, which keeps any trailing Other hypothesis last and
        /// renumbers IndexVar.
        /// </summary>
        private HypothesisList _hypothesisList = new HypothesisList();
        private int _index;
        #endregion Attributes

        #region Constructor
        public Variable() : base()
        {
        }

        public Variable(string shortLabel, string longLabel, string description)
            : base(shortLabel, longLabel, description)
        {
        }

        public Variable(string shortLabel, string longLabel, string description, Domain domain)
            : base(shortLabel, longLabel, description)
        {
            // Set through the property so the variable is added to the domain's list.
            Domain = domain;
        }
        #endregion Constructor

        #region Element methods
        public override XmlNode ToXML()
        {
            XmlNode node = LabelsToXML("variable");
            XMLData.Instance.XmlNodeAppend(node, "domainShortLabel", DomainShortLabel);
            return node;
        }

        public override void FromXML(XmlNode rootNode)
        {
            LabelsFromXML(rootNode);
            _domainShortLabel = ChildText(rootNode, "domainShortLabel");
        }

        /// <summary>
        /// Copy sharing the domain, not registered in it
        /// </summary>
        public override object Clone()
        {
            // The three-argument constructor leaves the domain unset, so the clone is not added to
            // the domain's list. Its hypothesis list is a new list holding the same Hypothesis
            // objects, whose Variable still points to the original.
            Variable clone = new Variable(_shortLabel, _longLabel, _description);
            clone._domain = _domain;
            clone._domainShortLabel = DomainShortLabel;
            clone._index = _index;
            foreach (Hypothesis h in _hypothesisList)
                clone._hypothesisList.Add(h);
            return clone;
        }

        public override string[] ToArray()
        {
            // The last column shows the domain's long label, or the saved short label when no
            // domain is linked yet.
            return new string[] { _shortLabel, _longLabel, _description, _domain == null ? _domainShortLabel : _domain.LongLabel };
        }

        protected override void ToWordDetailed(DocumentEditor wordEditor, bool displayEmpty)
        {
            if (_domain != null)
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("Domain") + " : " + _domain.LongLabel);
            base.ToWordDetailed(wordEditor, displayEmpty);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Domain of the variable: setting it moves the variable from the old domain's list to the new one's
        /// </summary>
        public Domain Domain
        {
            get { return _domain; }
            set
            {
                if (_domain != null && _domain != value)
                    ((IList)_domain.VariableList).Remove(this);
                _domain = value;
                // The Contains check keeps a repeated assignment from adding the variable twice.
                if (value != null && !value.VariableList.Contains(this))
                    value.VariableList.Add(this);
            }
        }

        public string DomainShortLabel
        {
            get { return _domain == null ? _domainShortLabel : _domain.ShortLabel; }
        }

        public HypothesisList HypothesisList
        {
            get { return _hypothesisList; }
        }

        /// <summary>
        /// Position of the variable in the project's variable list
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        #endregion
    }
}
