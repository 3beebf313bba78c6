using System;
using System.Xml;
using Morphol.ElementLists;

namespace Morphol.Elements
{
    /// <summary>
    /// Domain Class
    /// Inherits from Element
    /// A domain groups variables of the project.
    /// </summary>
    public class Domain : Element
    {
        #region Attributes
        /// <summary>
        /// ToXML and FromXML handle only the labels, so this list is never written or read here and
        /// starts empty after loading.
        /// </summary>
        private VariableList _variableList = new VariableList();
        #endregion Attributes

        #region Constructor
        public Domain() : base()
        {
        }

        public Domain(string shortLabel, string longLabel, string description)
            : base(shortLabel, longLabel, description)
        {
        }
        #endregion Constructor

        #region Element methods
        public override XmlNode ToXML()
        {
            return LabelsToXML("domain");
        }

        public override void FromXML(XmlNode rootNode)
        {
            LabelsFromXML(rootNode);
        }

        public override object Clone()
        {
            // The clone copies labels only, so its VariableList starts empty.
            return new Domain(_shortLabel, _longLabel, _description);
        }

        public override string[] ToArray()
        {
            return new string[] { _shortLabel, _longLabel, _description };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Variables of the domain (kept up to date by Variable.Domain, not saved)
        /// </summary>
        public VariableList VariableList
        {
            get { return _variableList; }
        }
        #endregion
    }
}
