using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using WordDocumentEditor;
using Morphol.Elements;

using Morphol.Miscellaneous;

namespace Morphol
{
	/// <summary>
	/// Summary description for MpElementList.
	/// </summary>
	public abstract class ElementList: System.Collections.CollectionBase, System.ICloneable
	{
        /************************************/ 
        /*        XML Functions             */ 
        /************************************/

        public abstract XmlNode ToXML();

        /// <summary>
        /// Implementations read the children of nodeList[0] only; an empty or null list leaves this
        /// list unchanged.
        /// </summary>
        public abstract void FromXML(XmlNodeList nodeList);

        #region    Constructor
       
        /// <summary>
        /// Constructor
        /// </summary>
        public ElementList() 
        {
        }
        /// <summary>
		/// Contructor
		/// </summary>
		/// <param name="head">Element to add at the beginning of the list</param>
		/// <param name="tail">List of elements to add at the end of the list</param>
		public ElementList(Element head, ElementList tail)
		{
			// Both the head and the tail go through Add, so any element whose short or long label
			// is already present is refused with a message.
			Add(head);
			Add(tail);
		}
        #endregion

        #region    Transformations

        /// <summary>
        /// Performs a deep copy of the list
        /// </summary>
        public virtual object Clone() 
        {
            // Deep copy through BinaryFormatter: the list and every element must be serializable,
            // or Serialize throws. Subclasses may override this with element-wise cloning.
            MemoryStream ms = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf 
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(ms, this);
            ms.Position = 0;
            return bf.Deserialize(ms);
        }

		/// <summary>
		/// Displays the list on console
		/// </summary>
		public void Print()
		{	
			foreach (Element elt in this)
				Console.Write(elt.LongLabel+" | ");
			Console.WriteLine();
		}
        
        /// <summary>
		/// Checks if the list contains the specified element.
		/// Please not that the comparison is done on the label fields (short and long)
		/// </summary>
		/// <param name="elt">The element to be tested</param>
		/// <returns>True if the element is in the list, false if not.</returns>
		public bool Contains(Element elt)
		{	
			// Both labels must match. A list holding "A"/"Alpha" does not contain "A"/"Beta", even
			// though Add would refuse that element.
			foreach (Element inListElt in this) 
				if (inListElt.LongLabel==elt.LongLabel && inListElt.ShortLabel==elt.ShortLabel)
					return true;
			return false;
		}

		/// <summary>
		/// Checks if the list contains the specified element.
		/// Please not that the comparison is done on the label fields (short and long)
		/// </summary>
		/// <param name="elt">The element to be tested</param>
		/// <returns>True if the element is in the list, false if not.</returns>
		public bool ContainsData(Element elt)
		{	
			foreach (Element inListElt in this) 
				if (inListElt.ShortLabel==elt.ShortLabel && inListElt.LongLabel==elt.LongLabel)
					return true;
			return false;
		}

		/// <summary>
		/// This method is used to remove a list of indexes from the list
		/// The first indexes are removed first (to ensure the order of the list)
		/// </summary>
		/// <param name="indexList">List of indexes</param>
		public void RemoveElementsByIndex(IList indexList)
		{
			// Indices are sorted in descending order so that each removal leaves the indices still
			// to be removed unchanged. For example, removing {1, 3} removes 3 first and then 1; in
			// ascending order the second removal would hit the element that was at 4. The caller's
			// indexList is reordered in place.
			try 
			{
				if (indexList.Count>1)
					Sort.BubbleSort(indexList,new Sort.ComparisonDelegate(DescendingComparison)) ;
				// A non-int entry raises InvalidCastException, which is shown to the user.
				// Removals already done are kept, and an out-of-range index is not caught.
				foreach (int i in indexList) 
					this.List.RemoveAt(i);
			} 
			catch (InvalidCastException ice) 
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error")+"\r\n"+ice.Message,
					XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

           /// <summary>
        /// This method get an element by its long label
        /// </summary>
        /// <param name="longLabel">The long label</param>
        /// <returns>The element found or -1</returns>
        public int GetByLongLabel(string longLabel)
        {
            // Returns the index of the first match, not the element, or -1 when there is none.
            int i = 0;
            foreach (Element elt in this)
            {
                if (elt.LongLabel == longLabel)
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// This method get an element by its short label
        /// </summary>
        /// <param name="shortLabel">The short label</param>
        /// <returns>The element found or -1</returns>
        public int GetByShortLabel(string shortLabel)
        {
            int i = 0;
            foreach (Element elt in this)
            {
                if (elt.ShortLabel == shortLabel)
                    return i;
                i++;
            }
            return -1;
        }

		/// <summary>
		/// Method used to display the list to a Microsoft Excel sheet
		/// </summary>
		/// <returns>An array list containing all the lists in the proper order</returns>
	    public ArrayList ToArrayList()
		{
			// One row per element, in list order.
			ArrayList array=new System.Collections.ArrayList(this.Count);
			for (int i=0;i<Count;i++) 
			{
				array.Add(this[i].ToArray());
			}
			return array;
		}
		#endregion
    
        #region    Collection handling

        /// <summary>
        /// Adds an element to the list
        /// NB: The element is not added if it already exists
        /// </summary>
        /// <param name="elt">Element`to add</param>
        /// <returns>The element added or null if the element already exists</returns>
        public virtual Element Add(Element elt)
        {
	        
            // The element is refused if either of its labels is already used, even when the other
            // label differs. It then shows a message and returns null instead of throwing.
            foreach (Element inListElt in this)
            {
                if (inListElt.ShortLabel == elt.ShortLabel || inListElt.LongLabel == elt.LongLabel)
                {
                    MessageBox.Show("\"" + elt.LongLabel + " (" + elt.ShortLabel + ")\" " + XmlLabelHandler.GetMsg("Error.AlreadyExists"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;                    
                }
            }
            this.List.Add(elt);
            return elt;
            
        }    
		
        /// <summary>
        /// Adds a list of element to the list
        /// NB: Elements are not added if they already exist
        /// </summary>
        /// <param name="elementList">List of element to be added</param>
        /// <returns>This list is returned allowing to create a batch loading</returns>
        public virtual ElementList Add(ElementList elementList)
		{
			// Duplicates are skipped one by one, each with its own message. Returns this list so
			// calls can be chained.
			foreach (Element elt in elementList)
			{
				this.Add(elt);
			}
			return this;
		}

		/// <summary>
		/// Sorts larger values first: it returns 1 when first &lt; second. Both arguments must be
		/// boxed ints, or the cast throws.
		/// </summary>
		private int DescendingComparison(Object first, Object second) 
		{
			int f = (int) first;
			int s = (int) second;

			if (f<s)
				return 1;
			else
				if (f>s) 
					return -1;
				else
					return 0;
		}

        #endregion

        #region    Wordtransforms
        
        /// <summary>
        /// Write the in a flat list (in Word document)
        /// </summary>
        /// <qparam name="wordEditor">DocumentEditor to be used to insert Word element.</qparam>
		public void ToWordSimple(DocumentEditor wordEditor, string style )
        {
            // A null style keeps the current text style.
            if (style!=null) wordEditor.SetTextStyle(style);
            wordEditor.SetBulleting(true);
            foreach (Element elt in this)
            {
                elt.ToWordSimple(wordEditor);
            }
            // Bulleting is switched off only if every element was written without throwing.
            wordEditor.SetBulleting(false);
        }

        /// <summary>
        /// Writes the list in a table to a Microsoft Word document.
        /// </summary>
        /// <param name="wordEditor">DocumentEditor to use</param>
        /// <param name="heading">Heading for this section</param>
        /// <param name="blockText">Description text</param>
        public void ToWordDetailed(DocumentEditor wordEditor, string heading, string blockText, bool displayEmpty)
        {
            foreach (Element elt in this)
            {
                elt.ToWordDetailed(wordEditor, heading, blockText, displayEmpty);
            }
        }
        #endregion


		/// <summary>
		/// Determine if two lists contains same value elements
		/// </summary>
		/// <param name="elementList">Other list</param>
		/// <returns>True if both list are equals</returns>
		public bool IsEqual(ElementList elementList)
		{
			// Only short labels are compared, and position by position: {A,B} and {B,A} are not
			// equal. A null list gives false.
			if (elementList==null || elementList.Count!=this.Count)
				return false;
			int index=0;
			foreach (Element elt in this)
			{
				if (elt.ShortLabel!=elementList[index++].ShortLabel)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Gets an element at a given index
		/// </summary>
		/// <param name="idx">Index of the element</param>
		/// <param name="type">Specific type of the element wanted</param>
		/// <returns>The element found</returns>
		protected object GetAtIndex(int idx,Type type)
		{	
			// Requires the exact type, so a subclass instance is rejected. Errors are shown to the
			// user and null is returned instead of throwing.
			try
			{
				object elt=List[idx];
				if (elt.GetType()!=type)
					throw new InvalidCastException();
				else
					return elt;
			}
			catch (ArgumentOutOfRangeException iore)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange")+"\r\n"+iore.Message,
					XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
			catch (InvalidCastException ice)
			{
				MessageBox.Show(ice.Message,XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
		}


		#region Indexers

		/// <summary>
		/// Gets an element at a given index
		/// </summary>
		/// <param name="idx">Index of the element</param>
		/// <returns>The element found</returns>
		public Element this[int idx] 
		{
			get 
			{
				try 
				{
					// An out-of-range index shows a message and yields null instead of throwing.
					return (Element) List[idx];
				} 
				catch (ArgumentOutOfRangeException) 
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange"),
						XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					return null;
				}
			}
			set
			{
				try 
				{
					// An out-of-range assignment is dropped after the message.
					List[idx]=value;
				} 
				catch (ArgumentOutOfRangeException) 
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.IndexOutOfRange"),
						XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
	
		/// <summary>
		/// Gets the element with a given label
		/// </summary>
		/// <param name="label">The element label. Can be the short or the long label</param>
		/// <returns>The element found</returns>
		public int this[string label] 
		{
			get 
			{
				// Returns the index, not the element. It matches either label, stops at the first
				// hit, and gives -1 when nothing matches.
				for(int idx=0;idx<Count;idx++)
				{
					if (this[idx].LongLabel==label || this[idx].ShortLabel==label)
						return idx;
				}
				return -1;
			}

		}
			
		#endregion

	}
}
