/*
 * Places a text label beside an anchor point for 2D drawing. The label's rectangle is set at a
 * distance (Space) from the point, in a direction given by an angle, and the connecting point is
 * kept for drawing a link. CalcGoodAngles scans whole degrees to find angles whose rectangle stays
 * inside a bounding area. Random then picks one of these and may slide the rectangle along its
 * side. Setters of position, size and space mark the cached label position stale, and
 * LabelPosition recomputes it only then.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Morphol.Elements
{
	public class Graphic2DText
	{
		#region Attributes

        /// <summary>
        /// Degrees-to-radians factor that turns _angleDegree into _angle.
        /// </summary>
        const float _DTOR = 0.0174532925f;  // for GDI use Pi/180
       
        private Color _backColor = Color.LightYellow;
        private Color _selectColor = Color.Yellow;

        private SizeF _size;
        private Point _linkPt;
        private PointF _pos, _labelPos;
        /// <summary>
        /// True when _labelPos and _linkPt must be recomputed by LabelPos before use.
        /// </summary>
        bool _needUpdate = true;
        bool _visible = true;
        int _n;
        int _angleDegree;
        int _space;
        bool _upperLeft, _upperRight, _bottomRight, _bottomLeft;
        /// <summary>
        /// Fraction from 0 up to just below 1 of the label's width or height by which it is shifted
        /// when the angle lies on an axis.
        /// </summary>
        float _slide;
        double _angle;
        string _text;
        /// <summary>
        /// Whole degrees for which CalcGoodAngles found the label fully inside the bound;
        /// Random(Random) draws from this list.
        /// </summary>
        ArrayList _angles = new ArrayList();

		#endregion

        #region Constructor

        public Graphic2DText(Graphic2DText elt)
        {
            this.Copy(elt);
        }

		public Graphic2DText(string text)
		{
			_text = text;

            _pos.X = 0;
            _pos.Y = 0;     // by default
		}

        public Graphic2DText(string text, float x, float y )
        {
            _text = text;

            _pos.X = x;
            _pos.Y = y;
        }

        public Graphic2DText(string text, float x, float y, Color backColor, Color selectColor)
        {
           _text = text;

           _pos.X = x;
           _pos.Y = y;

           _backColor = backColor;
           _selectColor = selectColor;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Calculates the position of the label for a node, given the angle (random),
        /// the size and the space. Returns the corresponding point.
        /// If we want the label to exactly overlap the linking point, set 
        /// the angle to zero and the space at zero 
        /// This points is upper left of the rectangle...
        /// </summary>
        private PointF LabelPos()
        {
            PointF p = new PointF(0, 0);
            _labelPos = new PointF(_pos.X, _pos.Y);

            // Offset on a circle of radius _space, with sine negated because screen Y grows
            // downward. Example: 45 degrees and space 20 give about (14.14, -14.14), truncated to
            // (14, -14).
            _linkPt = new Point((int)(Convert.ToSingle(System.Math.Cos(_angle)) * _space),
                                     (int)(-Convert.ToSingle(System.Math.Sin(_angle)) * _space));

            // The rectangle is moved to the far side of the offset so it does not cover the
            // anchor: above the point it goes up by its height, on the left it goes left by its
            // width. With (14, -14) the label's top-left ends at pos plus (14, -14 - height).
            if (_linkPt.Y < 0) p.Y -= _size.Height;
            if (_linkPt.X < 0) p.X -= _size.Width;
            // On an axis the label slides along it: at 90 or 270 degrees left by part of its
            // width, at 0 or 180 up by part of its height.
            if (_n == 3 || _n == 12) p.X -= _size.Width * _slide;
            else if (_n == 6 || _n == 9) p.Y -= _size.Height * _slide;

            _labelPos.X += _linkPt.X + p.X;
            _labelPos.Y += _linkPt.Y + p.Y;
            _linkPt.X += (int)_pos.X;
            _linkPt.Y += (int)_pos.Y;

            _needUpdate = false;

            return _labelPos;
        }

        #endregion

        #region Public methods

        public Graphic2DText Clone()
        {
            return new Graphic2DText(this);
        }

        public void Copy(Graphic2DText elt)
        {
            this._labelPos = elt._labelPos;

            this._text = elt.Text;
            this._pos = elt.PointPosition;
            this._size = elt.Size;
            this._bottomLeft = elt._bottomLeft;
            this._bottomRight = elt._bottomRight;
            this._upperLeft = elt._upperLeft;
            this._upperRight = elt._upperRight;
            this._n = elt._n;
            this._angle = elt._angle;
            this._angleDegree = elt._angleDegree;
            this._linkPt = elt._linkPt;
            this._space = elt._space;
            this._slide = elt._slide;
            this._backColor = elt._backColor;
            this._selectColor = elt._selectColor;
            this._visible = elt._visible;
            // The angle list is cloned so copy and source do not share it. _needUpdate is not
            // copied, so the copy recomputes its label position on first use.
            this._angles = (ArrayList)elt._angles.Clone();
        }

        public void Random(int n) // exact angle
        {
            _angleDegree = n;

            // An angle on an axis belongs to two quadrants, so _n sums their bits: 45 gives 8, 90
            // gives 8+4=12, 180 gives 6, 270 gives 3 and 0 gives 9.
            _upperRight = (_angleDegree >= 0 && _angleDegree <= 90);
            _upperLeft = (_angleDegree >= 90 && _angleDegree <= 180);
            _bottomLeft = (_angleDegree >= 180 && _angleDegree <= 270);
            _bottomRight = (_angleDegree >= 270 && _angleDegree < 360) || (_angleDegree == 0);

            _n = (_upperRight ? 8 : 0) + (_upperLeft ? 4 : 0) + (_bottomLeft ? 2 : 0) + (_bottomRight ? 1 : 0);
            if (_n == 15)
                throw new InvalidOperationException();
            _angle = _angleDegree * _DTOR;
            _needUpdate = true;
        }

        public void Random(Random rnd)
        {
            if( _angles.Count == 0)
                Random(45); //no possible angles
            else
                Random((int)_angles[rnd.Next(_angles.Count)]);

            // _n is a multiple of 3 only for the axis values 3, 6, 9 and 12, so a new random slide
            // is drawn only when the angle falls on an axis; otherwise the previous slide stays.
            if (_n % 3 == 0)
                _slide = rnd.Next(10000) / 10000F;

            _needUpdate = true;
        }

        public void CalcGoodAngles(RectangleF bound)
        {
            _angle = 0;
            _angleDegree = 0;
            _angles.Clear();
            // Tests each whole degree from 0 to 359 and keeps it when both the top-left and
            // bottom-right corners of its label rectangle lie inside bound.
            while (_angleDegree < 360)
            {
                _needUpdate = true;
                _angle = _angleDegree * _DTOR;
                // Setting _needUpdate before reading LabelPosition forces LabelPos to use this
                // step's angle instead of the cached result.
                PointF p = LabelPosition;
                PointF q = new PointF(p.X + _size.Width, p.Y + _size.Height);

                if (bound.Contains(p) && bound.Contains(q))
                    _angles.Add(_angleDegree);

                _angleDegree++;
            }

            _angle = 0;
        }

        public void MoveAway(int n)
        {
            _space = n;
            _needUpdate = true;
        }

        public void MoveAway(Random rnd)
        {
            // Random distance from 10 to 29.
            _space = rnd.Next(20) + 10;
            _needUpdate = true;
        }

        public void Translate(float x, float y)
        {
            _pos.X += x;
            _pos.Y += y;
            _needUpdate = true;
        }

        public void Transform(float muX, float muY)
        {
            // Only the anchor is scaled; the label's size and space keep their values.
            _pos.X *= muX;
            _pos.Y *= muY;
            _needUpdate = true;
        }
		#endregion

		#region Properties

        public Point LinkPoint
        {
            get { return _linkPt; }
        }

        public Point PointPositionInt
        {
            get { return new Point((int)_pos.X, (int)_pos.Y); }
        }
		public PointF PointPosition
		{
			get { return _pos; }
			set { _pos = value; _needUpdate = true; }
		}

        public Point LabelPositionInt
        {
            // Unlike LabelPosition, this always recomputes through LabelPos, even when the cache
            // is current.
            get 
            {
                PointF tmp = LabelPos();
                return new Point((int)tmp.X, (int)tmp.Y); 
            }
        }

        public PointF LabelPosition
        {
            get
            {
                if (_needUpdate) return LabelPos();
                return _labelPos;
            }
        }

        public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

        public SizeF Size
        {
            get { return _size; }
            set { _size = value; _needUpdate = true; }
        }

        public float Width
        {
            get { return _size.Width; }
            set { _size.Width = value; _needUpdate = true; }
        }

        public float Height
        {
            get { return _size.Height; }
            set { _size.Height = value; _needUpdate = true; }
        }
        public int Space
        {
            get { return _space; }
            set { _space = value; _needUpdate = true; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color SelectColor
        {
            get { return _selectColor; }
            set { _selectColor = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
		#endregion
	}
}
