/*
 * Models one value a variable can take, with its probability, and saves its labels, its variable's
 * short label and its probability to XML, then reads them back. The Variable setter keeps the
 * two-way link consistent: it removes the hypothesis from the former variable's list, puts it in
 * the new one ahead of a trailing "Other" hypothesis, and renumbers IndexVar after each change.
 * After loading from XML only the variable's short label is known, and VariableShortLabel returns
 * it until a Variable is assigned.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using Morphol.ElementLists;
using WordDocumentEditor;

namespace Morphol.Elements
{
    /// <summary>
    /// Hypothesis Class
    /// Inherits from Element
    /// One value a variable can take, with its probability.
    /// </summary>
    public class Hypothesis : Element
    {
        #region Attributes
        private float _probability;
        private Variable _variable;
        /// <summary>
        /// Short label read from XML, returned by VariableShortLabel only while _variable is null.
        /// </summary>
        private string _variableShortLabel = "";
        private int _indexVar;
        private int _index;
        private bool _isOther;
        #endregion Attributes

        #region Constructor
        public Hypothesis() : base()
        {
        }

        public Hypothesis(string shortLabel, string longLabel, string description, float probability, Variable variable)
            : base(shortLabel, longLabel, description)
        {
            _probability = probability;
            // Goes through the property so the hypothesis is registered in the variable's list and
            // numbered there.
            Variable = variable;
        }
        #endregion Constructor

        #region Element methods
        public override XmlNode ToXML()
        {
            XmlNode node = LabelsToXML("hypothesis");
            XMLData.Instance.XmlNodeAppend(node, "variableShortLabel", VariableShortLabel);
            // Invariant culture writes a dot as the decimal separator, so a file saved under one
            // locale parses under another; FromXML reads it the same way.
            XMLData.Instance.XmlNodeAppend(node, "probability", _probability.ToString(CultureInfo.InvariantCulture));
            return node;
        }

        public override void FromXML(XmlNode rootNode)
        {
            LabelsFromXML(rootNode);
            _variableShortLabel = ChildText(rootNode, "variableShortLabel");
            string probability = ChildText(rootNode, "probability");
            // A missing or empty probability element keeps the current value (0 on a new instance)
            // instead of passing an empty string to float.Parse.
            if (probability != "")
                _probability = float.Parse(probability, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copy sharing the variable, not registered in it
        /// </summary>
        public override object Clone()
        {
            // Passing null skips the setter, which would add the clone to the variable's list; the
            // variable is then shared by setting the field directly.
            Hypothesis clone = new Hypothesis(_shortLabel, _longLabel, _description, _probability, null);
            clone._variable = _variable;
            clone._variableShortLabel = VariableShortLabel;
            clone._indexVar = _indexVar;
            clone._index = _index;
            clone._isOther = _isOther;
            return clone;
        }

        public override string[] ToArray()
        {
            return new string[] { _shortLabel, _longLabel, _description, VariableShortLabel, _probability.ToString() };
        }

        protected override void ToWordDetailed(DocumentEditor wordEditor, bool displayEmpty)
        {
            if (_variable != null)
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogHypothesis.Variable") + " : " + _variable.LongLabel);
            // The probability is written as a percentage rounded to two decimals, e.g. 0.125 is
            // written as 12.5%.
            wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogHypothesis.Probability") + " : " + Math.Round(_probability * 100, 2) + "%");
            base.ToWordDetailed(wordEditor, displayEmpty);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Variable of the hypothesis: setting it registers the hypothesis in the variable's list
        /// (before its "Other" hypothesis, which stays last) and removes it from the former variable's list.
        /// </summary>
        public Variable Variable
        {
            get { return _variable; }
            set
            {
                // When the hypothesis leaves a variable, the remaining hypotheses are renumbered
                // to close the gap in IndexVar.
                if (_variable != null && _variable != value)
                {
                    ((IList)_variable.HypothesisList).Remove(this);
                    Renumber(_variable.HypothesisList);
                }
                _variable = value;
                // Setting null, or a variable that already lists this hypothesis, stops here
                // without adding or renumbering.
                if (value == null || value.HypothesisList.Contains(this))
                    return;
                HypothesisList list = value.HypothesisList;
                // Example: the list holds A, B, Other; adding C inserts it at index 2, giving A,
                // B, C, Other, and Renumber sets IndexVar 0 to 3. An Other hypothesis, or any
                // hypothesis added to a list with no trailing Other, is appended.
                if (!_isOther && list.Count > 0 && list.Get(list.Count - 1).IsOther)
                    list.Insert(this, list.Count - 1);
                else
                    list.Add(this);
                Renumber(list);
            }
        }

        /// <summary>
        /// Sets each hypothesis's IndexVar to its current position in the list.
        /// </summary>
        private static void Renumber(HypothesisList list)
        {
            for (int i = 0; i < list.Count; i++)
                list.Get(i).IndexVar = i;
        }

        public string VariableShortLabel
        {
            get { return _variable == null ? _variableShortLabel : _variable.ShortLabel; }
        }

        public float Probability
        {
            get { return _probability; }
            set
            {
                if (_probability != value)
                {
                    _probability = value;
                    // Only a real change marks the project as modified.
                    Project.HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Position of the hypothesis in its variable
        /// </summary>
        public int IndexVar
        {
            get { return _indexVar; }
            set { _indexVar = value; }
        }

        /// <summary>
        /// Position of the hypothesis in the project's hypothesis list
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// True for the automatic "Other" hypothesis of a variable
        /// </summary>
        public bool IsOther
        {
            get { return _isOther; }
            set { _isOther = value; }
        }
        #endregion
    }
}
