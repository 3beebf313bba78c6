using System;
using System.Windows.Forms;
using System.Xml;

using Morphol.Elements;

namespace Morphol.ElementLists
{
	/// <summary>
	/// Summary description for MpDomainList.
	/// </summary>
	public class DomainList: ElementList
	{
        public DomainList():base()
		{}

        /// <summary>
        /// Clones each domain. The cast to Element selects the base Add, so the 12-domain cap is
        /// not checked here; duplicates still are.
        /// </summary>
        override public object Clone()
        {
            DomainList lis = new DomainList();
            foreach (Domain d in this)
                lis.Add((Element)d.Clone());
            return lis;
        }

		/// <summary>
		/// Get a domain at a given index
		/// </summary>
		/// <param name="idx">Index of the domain</param>
		/// <returns>The Domain found</returns>
		public new Domain Get(int idx)
		{			
			// Null on an out-of-range index or on a non-Domain entry.
			object elt=GetAtIndex(idx,typeof(Domain));
			if (elt==null)
				return null;
			return (Domain) elt;
		}

		public new Domain this[int idx]
		{
			get { return (Domain)base[idx]; }
			set { base[idx] = value; }
		}

		#region    XML-Processing

		/// <summary>
		/// Processing a ToXML from a domain
		/// </summary>
		/// <returns>A new XMLNode</returns>
		public override XmlNode ToXML()
		{	
			XmlNode xDomainsDecl = XMLData.Instance.MarkupCreate("domains");

			foreach (Domain elt in this)
                xDomainsDecl.AppendChild(elt.ToXML());
			return xDomainsDecl;
		}

		public override void FromXML(XmlNodeList nodeList)
		{
			// Every child goes through Add(Domain), so duplicates and domains beyond the twelfth
			// are dropped, each with a message.
			if (nodeList == null || nodeList.Count == 0)
				return;

			nodeList = nodeList[0].ChildNodes;

			foreach(XmlNode node in nodeList)
			{
				Domain elt = new Domain();
				elt.FromXML(node);
				this.Add(elt);
			}
		}
		#endregion

		/// <summary>
		/// Adds an element to the list
		/// NB: The element is not added if it already exists OR if the list is FULL (max 12 domains)
		/// </summary>
		/// <param name="elt">Element`to add</param>
		/// <returns>The element added or null if the element already exists</returns>
		public new Domain Add(Domain elt)
		{
			// The cap is checked before the duplicates. Calls through an ElementList reference
			// reach the base Add, which skips this cap.
			if (this.Count<12)
			{
				foreach (Domain inListElt in this)
				{
					if (inListElt.ShortLabel==elt.ShortLabel ||
						inListElt.LongLabel==elt.LongLabel)
					{
						MessageBox.Show("\""+elt.LongLabel+" ("+elt.ShortLabel+")\" "+
							XmlLabelHandler.GetMsg("Error.AlreadyExists"),
							XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						return null;
					}
				}
				this.List.Add(elt);
				return elt;
			}
			else
				MessageBox.Show(XmlLabelHandler.GetMsg("DomainList.MaxDomain")); 			
			return null;
		}
	}
}
