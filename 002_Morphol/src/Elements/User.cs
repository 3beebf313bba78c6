/*
 * Holds a workgroup participant's contact details (role, profession, company, address, telephone,
 * e-mail) next to the inherited labels. ToXML and FromXML write and read them as child elements
 * with matching names; Clone copies every field; ToArray gives the columns of the participant
 * list; ToWordDetailed writes one localized line per detail. Each property setter marks the
 * project as changed only when the new value differs.
 */
using System;
using System.Xml;
using WordDocumentEditor;

namespace Morphol.Elements
{
    /// <summary>
    /// User Class
    /// Inherits from Element
    /// A participant of the workgroup.
    /// </summary>
    public class User : Element
    {
        #region Attributes
        /// <summary>
        /// Every detail starts as an empty string, so a new user compares and prints as empty
        /// rather than null.
        /// </summary>
        private string _eMail = "";
        private string _telephone = "";
        private string _adress = "";
        private string _company = "";
        private string _profession = "";
        private string _role = "";
        #endregion Attributes

        #region Constructor
        public User() : base()
        {
        }

        /// <summary>
        /// The argument order differs from both the XML order and the ToArray column order; Clone
        /// passes the fields in this constructor's order.
        /// </summary>
        public User(string shortLabel, string longLabel, string eMail, string telephone, string adress,
            string company, string profession, string role, string description)
            : base(shortLabel, longLabel, description)
        {
            _eMail = eMail;
            _telephone = telephone;
            _adress = adress;
            _company = company;
            _profession = profession;
            _role = role;
        }
        #endregion Constructor

        #region Element methods
        public override XmlNode ToXML()
        {
            XmlNode node = LabelsToXML("user");
            XMLData.Instance.XmlNodeAppend(node, "role", _role);
            XMLData.Instance.XmlNodeAppend(node, "profession", _profession);
            XMLData.Instance.XmlNodeAppend(node, "company", _company);
            XMLData.Instance.XmlNodeAppend(node, "adress", _adress);
            XMLData.Instance.XmlNodeAppend(node, "telephone", _telephone);
            // Element names, including "adress", must match the ones FromXML reads, or the detail
            // is lost on reload.
            XMLData.Instance.XmlNodeAppend(node, "eMail", _eMail);
            return node;
        }

        public override void FromXML(XmlNode rootNode)
        {
            LabelsFromXML(rootNode);
            _role = ChildText(rootNode, "role");
            _profession = ChildText(rootNode, "profession");
            _company = ChildText(rootNode, "company");
            _adress = ChildText(rootNode, "adress");
            _telephone = ChildText(rootNode, "telephone");
            _eMail = ChildText(rootNode, "eMail");
        }

        public override object Clone()
        {
            return new User(_shortLabel, _longLabel, _eMail, _telephone, _adress, _company, _profession, _role, _description);
        }

        /// <summary>
        /// Columns of the participants list
        /// </summary>
        public override string[] ToArray()
        {
            // Long label comes before short label here, unlike the ToArray of Domain, Hypothesis
            // and Variable.
            return new string[] { _longLabel, _shortLabel, _role, _profession, _company, _adress, _telephone, _eMail, _description };
        }

        protected override void ToWordDetailed(DocumentEditor wordEditor, bool displayEmpty)
        {
            // Keys and values are paired by index, so both arrays must keep the same order and
            // length. Empty details are skipped unless displayEmpty is set; e.g. with only a role
            // and an e-mail filled in, two lines are written before the base details.
            string[] keys = { "User.Role", "User.Profession", "User.Company", "User.Adress", "User.Phone", "User.EMail" };
            string[] values = { _role, _profession, _company, _adress, _telephone, _eMail };
            for (int i = 0; i < keys.Length; i++)
                if (displayEmpty || values[i] != "")
                    wordEditor.WriteLn(XmlLabelHandler.GetMsg(keys[i]) + " : " + values[i]);
            base.ToWordDetailed(wordEditor, displayEmpty);
        }
        #endregion

        #region Properties
        public string EMail
        {
            get { return _eMail; }
            // Comparing first keeps a same-value assignment from flagging the project as modified;
            // the other setters follow the same rule.
            set { if (_eMail != value) { _eMail = value; Project.HasChanged = true; } }
        }

        public string Telephone
        {
            get { return _telephone; }
            set { if (_telephone != value) { _telephone = value; Project.HasChanged = true; } }
        }

        public string Adress
        {
            get { return _adress; }
            set { if (_adress != value) { _adress = value; Project.HasChanged = true; } }
        }

        public string Company
        {
            get { return _company; }
            set { if (_company != value) { _company = value; Project.HasChanged = true; } }
        }

        public string Profession
        {
            get { return _profession; }
            set { if (_profession != value) { _profession = value; Project.HasChanged = true; } }
        }

        public string Role
        {
            get { return _role; }
            set { if (_role != value) { _role = value; Project.HasChanged = true; } }
        }
        #endregion
    }
}
