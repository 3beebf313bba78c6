/*
 * Process-wide singleton holding the XmlDocument used to create every element; XMLDocument must be
 * assigned before MarkupCreate is called. The two-argument MarkupCreate returns null for a null or
 * empty value, and XmlNodeAppend then appends nothing.
 */
using System.Xml;

namespace Morphol
{
	/// <summary>
	/// Summary description for MpXMLData.
	/// </summary>
	public class XMLData
	{
		private XmlDocument _xmlDocument;
		private static XMLData _instance=new XMLData();

		private XMLData()
		{
		}

		public static XMLData Instance
		{
			get { return _instance; } 
		}

		public XmlDocument XMLDocument
		{
			get { return _xmlDocument; } 
			set { _xmlDocument=value; } 
		}

		public XmlNode MarkupCreate(string markup)
		{
			return _xmlDocument.CreateElement(markup);
		}

		public XmlNode MarkupCreate(string markup,string val)
		{   
			if (val==null || val=="")
				return null;
			XmlElement xMarkup=_xmlDocument.CreateElement(markup);
			xMarkup.InnerText=val;	// set the child value
			return xMarkup;
		}

		public void XmlNodeAppend(XmlNode root,string markup,string val)
		{
			XmlNode node;
			if ((node=MarkupCreate(markup,val))!=null)
				root.AppendChild(node);
		}
	}
}
