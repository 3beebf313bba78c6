using System.Collections;
using System.Xml;

namespace Morphol
{
	/// <summary>
	/// Labels of the user interface, read from the language's message file (data/morphol_msg*.xml):
	/// one element per key, its text being the label.
	/// </summary>
	public class XmlLabelHandler
	{
		/// <summary>
		/// This table is shared by the whole process and never cleared, so loading another file
		/// adds or replaces keys but keeps the rest.
		/// </summary>
		private static Hashtable _labels = new Hashtable();

		private XmlLabelHandler()
		{
		}

		public static void InitHashByNodes(XmlNodeList nodes)
		{
			// Only element nodes count, and a repeated name keeps the last text.
			foreach (XmlNode node in nodes)
				if (node.NodeType == XmlNodeType.Element)
					_labels[node.Name] = node.InnerText;
		}

		/// <summary>
		/// Label of a key; the key itself when it has no label.
		/// </summary>
		public static string GetMsg(string key)
		{
			string label = (string)_labels[key];
			return label == null ? key : label;
		}
	}
}
