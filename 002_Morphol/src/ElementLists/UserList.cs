using System;
using System.Xml;

using Morphol.Elements;

namespace Morphol.ElementLists
{
	/// <summary>
	/// List of the participants of the workgroup.
	/// </summary>
	public class UserList: ElementList
	{
        public UserList():base()
		{}

        /// <summary>
        /// Clones each user; duplicates are checked again through Add.
        /// </summary>
        override public object Clone()
        {
            UserList lis = new UserList();
            foreach (User u in this)
                lis.Add((Element)u.Clone());
            return lis;
        }

		/// <summary>
		/// Get a user at a given index
		/// </summary>
		/// <param name="idx">Index of the user</param>
		/// <returns>The User found</returns>
		public User Get(int idx)
		{			
			// Null on an out-of-range index or on a non-User entry.
			object elt=GetAtIndex(idx,typeof(User));
			if (elt==null)
				return null;
			return (User) elt;
		}

		#region    XML-Processing

		public override XmlNode ToXML()
		{	
			XmlNode xUsersDecl = XMLData.Instance.MarkupCreate("userList");

			foreach (User elt in this)
                xUsersDecl.AppendChild(elt.ToXML());
			return xUsersDecl;
		}

		public override void FromXML(XmlNodeList nodeList)
		{
			if (nodeList == null || nodeList.Count == 0)
				return;

			// Only the children of the first node are read; users whose labels are already used
			// are refused with a message.
			nodeList = nodeList[0].ChildNodes;

			foreach(XmlNode node in nodeList)
			{
				User elt = new User();
				elt.FromXML(node);
				this.Add(elt);
			}
		}
		#endregion
	}
}
