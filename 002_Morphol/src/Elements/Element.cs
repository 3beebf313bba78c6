using System;
using System.Windows.Forms;
using System.Xml;
using WordDocumentEditor;

namespace Morphol.Elements
{
    /// <summary>
    /// Element Class
    /// Inherits from Object
    /// It is the super class for all elements read from the XML file.
    /// </summary>
    public abstract class Element : ICloneable
    {
        #region Attributes
        protected string _shortLabel;
        protected string _longLabel;
        protected string _description;
        #endregion Attributes

        #region Constructor

        /// <summary>
        /// default Element constructor
        /// </summary>
        public Element()
        {
            // Empty strings rather than null, so the comparisons with "" in ToWordDetailed behave
            // as intended and the XML gets empty text.
            _shortLabel = "";
            _longLabel = "";
            _description = "";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shortLabel">Label of element</param>
        /// <param name="longLabel">Alternatif label of element</param>
        /// <param name="description">Description of the element</param>
        public Element(string shortLabel, string longLabel, string description)
        {
            _shortLabel = shortLabel;
            _longLabel = longLabel;
            _description = description;
        }
        #endregion Constructor

        #region abstract methods
        /// <summary>
        /// Write the content of the element in XML format.
        /// </summary>
        /// <returns>XML representation of Element.</returns>
        public abstract XmlNode ToXML();

        /// <summary>
        /// Init attributes from an XML format data in parameter.
        /// </summary>
        /// <param name="rootNnode">XML representation of Element.</param>
        public abstract void FromXML(XmlNode rootNnode);

        /// <summary>
        /// Make a clone of the current element.
        /// </summary>
        /// <returns>Return a copy of current element.</returns>
        public abstract object Clone();

        /// <summary>
        /// Abstract method. It construct an array an return it.
        /// </summary>
        /// <returns>An array of string.</returns>
        public abstract string[] ToArray();
        #endregion

        #region public methods

        /// <summary>
        /// Write the labels of the element in Word.
        /// </summary>
        /// <param name="wordEditor">a document editor object.</param>
        public virtual void ToWordSimple(DocumentEditor wordEditor)
        {
            // Example: long label "Population", short label "POP" gives "Population (POP)".
            wordEditor.WriteLn(_longLabel + " (" + _shortLabel + ")");
        }


        /// <summary>
        /// Write the content of the element in Word in a detailed format.
        /// </summary>
        /// <param name="wordEditor">a document editor object.</param>
        /// <param name="heading">Style used for the title.</param>
        /// <param name="blockText">Style used for the content.</param>
        public void ToWordDetailed(DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
        {
            // A null style leaves the current style in effect, for both the title and the content.
            if (heading != null)
                wordEditor.SetTextStyle(heading);
            this.ToWordSimple(wordEditor);

            if (blockText != null)
                wordEditor.SetTextStyle(blockText);

            // Calls the protected overload, which subclasses override to write their own lines
            // before calling the base to write the description.
            this.ToWordDetailed(wordEditor, displayEmpty);
        }

        /// <summary>
        /// Write the content of the element in Word in a detailed format.
        /// </summary>
        /// <param name="wordEditor">a document editor object.</param>
        /// <param name="displayEmpty">Display even if empty</param>
        protected virtual void ToWordDetailed(DocumentEditor wordEditor, bool displayEmpty)
        {
            // With displayEmpty false, an empty description writes nothing.
            if (displayEmpty || _description != "")
                wordEditor.WriteLn(XmlLabelHandler.GetMsg("Element.Description") + " : " + _description);
        }

        /// <summary>
        /// Write the labels of the element in a new XML node.
        /// </summary>
        /// <param name="markup">Name of the node.</param>
        protected XmlNode LabelsToXML(string markup)
        {
            // Writes shortLabel, longLabel and description; LabelsFromXML reads the same element
            // names back.
            XmlNode node = XMLData.Instance.MarkupCreate(markup);
            XMLData.Instance.XmlNodeAppend(node, "shortLabel", _shortLabel);
            XMLData.Instance.XmlNodeAppend(node, "longLabel", _longLabel);
            XMLData.Instance.XmlNodeAppend(node, "description", _description);
            return node;
        }

        /// <summary>
        /// Init the labels from an XML node.
        /// </summary>
        protected void LabelsFromXML(XmlNode node)
        {
            // A missing child gives "", so loading into an existing element clears a label that
            // the node lacks instead of keeping the old value.
            _shortLabel = ChildText(node, "shortLabel");
            _longLabel = ChildText(node, "longLabel");
            _description = ChildText(node, "description");
        }

        /// <summary>
        /// Text of a child node, "" when it is missing (empty values are not written).
        /// </summary>
        protected static string ChildText(XmlNode node, string markup)
        {
            // The indexer returns the first child element with this name, or null when there is
            // none.
            XmlNode child = node[markup];
            return child == null ? "" : child.InnerText;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get/Set Element's short label
        /// </summary>
        public string ShortLabel
        {
            get { return _shortLabel; }
            set
            {
                // HasChanged is set only when the value really differs; the constructors and
                // FromXML assign the fields directly and leave it untouched.
                if (_shortLabel != value)
                {
                    _shortLabel = value;
                    Project.HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Get/Set Element's long label
        /// </summary>
        public string LongLabel
        {
            get { return _longLabel; }
            set
            {
                if (_longLabel != value)
                {
                    _longLabel = value;
                    Project.HasChanged = true;
                }
            }
        }

        /// <summary>
        /// Get/Set Element's description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    Project.HasChanged = true;
                }
            }
        }
        #endregion
    }
}
