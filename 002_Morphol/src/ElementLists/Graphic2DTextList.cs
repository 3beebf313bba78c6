/*
 * Holds positioned text items (Graphic2DText) in an ArrayList and adds typed access, copying, bulk
 * movement and extent queries. The copy constructor, Clone and Add(list) re-create each item
 * through Graphic2DText's copy constructor instead of sharing references. Translate, Transform,
 * Random and CalcGoodAngles forward to every item in turn. The Min/Max properties give the extent
 * of the anchor points (PointPosition), and the Label variants give the box that covers each
 * label's rectangle. All of them throw InvalidOperationException on an empty list.
 */
using System;
using System.Drawing;
using System.Collections;
using Morphol.Elements;

namespace Morphol.ElementLists
{
    /// <summary>
    /// Summary description for Graphic2DTextList.
    /// </summary>
    public class Graphic2DTextList : ArrayList
    {
        // Constructors ================================================================= 

        public Graphic2DTextList()
        {

        }

        /// <summary>
        /// Builds a deep copy by re-creating each item of lst with Graphic2DText's copy
        /// constructor, so no item reference is shared between the two lists.
        /// </summary>
        public Graphic2DTextList(Graphic2DTextList lst)
        {
            for (int i = 0; i < lst.Count; i++)
                this.Add(new Graphic2DText(lst.Get(i)));
        }



        // Methods ===================================================================== 

        public Graphic2DText Get(int index)
        {
            // Casts the stored object. An item of another type added through ArrayList.Add(object)
            // would make this throw InvalidCastException.
            return (Graphic2DText)this[index];
        }

        // Get by string
        public Graphic2DText Get(string text)
        {
            // Linear search by exact, case-sensitive text. The first match in list order wins, and
            // null means no item matched.
            foreach (Graphic2DText word in this)
                if (word.Text == text)
                    return word;

            return null;
        }

        public void Add(string text, float x, float y)
        {
            this.Add(new Graphic2DText(text, x, y));
        }

        public void Add(string text, float x, float y, System.Drawing.Color backColor, System.Drawing.Color selectColor)
        {
            this.Add(new Graphic2DText(text, x, y, backColor, selectColor));
        }

        /// <summary>
        /// Appends copies of lst's items and leaves lst unchanged.
        /// </summary>
        public void Add(Graphic2DTextList lst)
        {
            for (int i = 0; i < lst.Count; i++)
                this.Add(new Graphic2DText(lst.Get(i)));
        }

        public void Translate(float x, float y)
        {
            for (int i = 0; i < this.Count; i++)
                this.Get(i).Translate(x, y);
        }

        public void Transform(float muX, float muY)
        {
            for (int i = 0; i < this.Count; i++)
                this.Get(i).Transform(muX, muY);
        }

        public void Random(System.Random rnd)
        {
            for (int i = 0; i < this.Count; i++)
                this.Get(i).Random(360);
        }

        public override object Clone()
        {
            // Overrides ArrayList.Clone, which would share the items, with the deep copy made by
            // the copy constructor.
            return new Graphic2DTextList(this);	
        }

        public Graphic2DText GetDataAt(int x, int y)
        {
            // Hit test over each label rectangle, which runs from LabelPosition to LabelPosition
            // plus Width and Height with the edges included. The first item in list order that
            // contains the point is returned, else null. Example: a label at (10, 20) sized 30 by
            // 10 contains (40, 30) but not (41, 30).
            foreach (Graphic2DText Data in this)
            {
                if (x >= Data.LabelPosition.X)
                    if (x <= Data.LabelPosition.X + Data.Width)
                        if (y >= Data.LabelPosition.Y)
                            if (y <= Data.LabelPosition.Y + Data.Height)
                                    return Data;
            }
            return null;
        }

        public void CalcGoodAngles(Rectangle bound)
        {
            // Each item adjusts its own angles against the same bound.
            foreach (Graphic2DText Data in this)
                Data.CalcGoodAngles(bound);
        }


        // Gets and sets =============================================================== 

        public float MinX
        {
           get 
           {
               float minX;

               // An empty list has no extent, so the getter throws instead of returning a default.
               if (this.Count > 0)
                   minX = this.Get(0).PointPosition.X;
               else
                   throw new InvalidOperationException();

               // Starts from item 0 and scans the rest, keeping the smallest anchor X.
               for (int i = 1; i < this.Count; i++)
                   if (this.Get(i).PointPosition.X < minX)
                       minX = this.Get(i).PointPosition.X;

               return minX; 
           }
        }

        public float MinY
        {
            get 
            {
                float minY;

                if (this.Count > 0)
                    minY = this.Get(0).PointPosition.Y;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                    if (this.Get(i).PointPosition.Y < minY)
                        minY = this.Get(i).PointPosition.Y;

                return minY; 
            }
        }

        public float MaxX
        {
            get 
            {
                float maxX;

                if (this.Count > 0)
                    maxX = this.Get(0).PointPosition.X;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                    if (this.Get(i).PointPosition.X > maxX)
                        maxX = this.Get(i).PointPosition.X;

                return maxX; 
            }
        }

        public float MaxY
        {
            get 
            {
                float maxY;

                if (this.Count > 0)
                    maxY = this.Get(0).PointPosition.Y;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                    if (this.Get(i).PointPosition.Y > maxY)
                        maxY = this.Get(i).PointPosition.Y;

                return maxY; 
            }
        }

        /// <summary>
        /// Left edge of the box that holds every label, measured from LabelPosition rather than
        /// from the anchor point.
        /// </summary>
        public float MinXLabel
        {
            get
            {
                float minX;
                Graphic2DText Data;

                if (this.Count > 0)
                    minX = this.Get(0).LabelPosition.X;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                {
                    Data = this.Get(i);
                    minX = Math.Min(Data.LabelPosition.X, minX);
                }
                return minX;
            }
        }

        public float MinYLabel
        {
            get
            {
                float minY;
                Graphic2DText Data;

                if (this.Count > 0)
                    minY = this.Get(0).LabelPosition.Y;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                {
                    Data = this.Get(i);
                    minY = Math.Min(Data.LabelPosition.Y, minY);
                }
                return minY;
            }
        }

        public float MaxXLabel
        {
            get
            {
                float maxX;
                Graphic2DText Data;

                // The right edge adds Width, so the result covers the whole label. Example: labels
                // at X 10 with width 30 and at X 25 with width 5 give max(40, 30) = 40.
                if (this.Count > 0)
                    maxX = this.Get(0).LabelPosition.X + this.Get(0).Width;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                {
                    Data = this.Get(i);
                    maxX = Math.Max(Data.LabelPosition.X + Data.Width, maxX);
                }
                return maxX;
            }
        }

        public float MaxYLabel
        {
            get
            {
                float maxY;
                Graphic2DText Data;

                // The bottom edge likewise adds Height to each label's Y.
                if (this.Count > 0)
                    maxY = this.Get(0).LabelPosition.Y + this.Get(0).Height;
                else
                    throw new InvalidOperationException();

                for (int i = 1; i < this.Count; i++)
                {
                    Data = this.Get(i);
                    maxY = Math.Max(Data.LabelPosition.Y + Data.Height, maxY);
                }
                return maxY;
            }
        }

        /// <summary>
        /// Does the same lookup as Get(string), returning the first exact text match or null. This
        /// overload sits beside ArrayList's integer indexer.
        /// </summary>
        public Graphic2DText this[string text]
        {
            get
            {
                for(int i = 0; i < this.Count; i++)
                    if (this.Get(i).Text == text)
                        return this.Get(i);
                return null;
            }
        }
    }
}
