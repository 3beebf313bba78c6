using System;
using System.Xml;

namespace Morphol.Matrix
{
	/// <summary>
	/// Summary description for Matrix.
	/// </summary>
	public class MatrixDefault
	{
		#region protected members

		protected float [ , ] _data;

		protected int _width;

		protected int _height;

		// Matrix's project
		protected Project _parent;

		protected MatrixType _matrixType;

		#endregion

		#region Cunstructors definitions

		/// <summary>
		/// Constructor 1
		/// </summary>
		/// <param name="height">number of rows</param>
		/// <param name="width">number of columns</param>
		public MatrixDefault ( int height , int width )
		{
			// This constructor leaves Parent and Type at their defaults.
			_width = width;
			_height = height;
			_data = new float [ height , width ];
		}

		/// <summary>
		/// Constructor 2
		/// </summary>
		/// <param name="height">number of rows</param>
		/// <param name="width">number of columns</param>
		/// <param name="parent">project</param>
		/// <param name="type">matrix type</param>
		public MatrixDefault ( Project parent , int height , int width , MatrixType type )
		{
			_width = width;
			_height = height;
			_data = new float [ height , width ];
			_parent = parent;
			_matrixType = type;
		}

		#endregion

		#region Matrix methods

		/// <summary>
		/// Swap two rows
		/// </summary>
		/// <param name="first">the first row</param>
		/// <param name="second">the second row</param>
		public void SwapRows ( int first , int second )
		{
			// Swaps in place over the full width. When first == second the matrix is unchanged.
			float temp;
			for ( int j = 0 ; j < _width; j++ ) 
			{
				temp = _data [ first , j ]; 
				_data [ first , j ] = _data[ second , j ];
				_data [ second , j ] = temp;
			}
		}

		/// <summary>
		/// Swap two columns
		/// </summary>
		/// <param name="first">the first column</param>
		/// <param name="second">the second column</param>
		public void SwapCols ( int first , int second )
		{
			// Column counterpart of SwapRows, over the full height.
			float temp;
			for ( int j = 0 ; j < _height; j++ ) 
			{
				temp = _data [ j , first ];
				_data [ j , first ] = _data [ j , second ];
				_data [ j , second ] = temp;
			}
		}

		/// <summary>
		/// Console affichage of the matrix
		/// </summary>
		public void Print ( )
		{
			Console.WriteLine ( "-----" + this.Type + "-----\n");
			for ( int i = 0 ; i < this.Height ; i++ ) 
			{
				Console.Write ( "[ " );
				for ( int j = 0 ; j < this.Width ; j++ ) 
					Console.Write ( this [ i , j ] + " " );
				Console.Write ( "]\n" );
			}
			Console.Write ( "\n" );
		}

		#endregion

		#region Operators

		/// <summary>
		/// Operator [,]
		/// </summary>
		public float this [ int i , int j ]
		{
			get
			{
				// Negative indexes throw here before the array is touched.
				if ( i < 0 || i > _height || j < 0 || j > _width ) 
					throw new IndexOutOfRangeException ( );
				return _data [ i , j ];
			}
			set 
			{
				if ( i < 0 || i > _height || j < 0 || j > _width ) 
					throw new IndexOutOfRangeException ( );
				_data [ i , j ] = value;
			}
		}

		/// <summary>
		/// Cloning
		/// </summary>
		public virtual object Clone ( ) 
		{
			// Copies data and type but not _parent, so the clone's Parent is null.
			MatrixDefault newMatrix = new MatrixDefault( _height , _width );
			newMatrix._data = new float [ _height , _width ];
			for ( int i = 0 ; i < _height ; i++ )
			{
				for ( int j = 0 ; j < _width ; j++ ) 
				{
					newMatrix._data [ i , j ] = _data [ i , j ];
				}
			}

			newMatrix._matrixType = _matrixType;

			return newMatrix;
		}

		/// <summary> 
		/// Add a column in a matrix instance.
		/// </summary>
		public void addCol ( )
		{
			try
			{
				float [ , ] _tmpData;
				// Width grows before the copy, but reads below still go to the old _data, which is
				// replaced only at the end. The new column keeps the float default of 0.
				this.Width += 1;
				_tmpData = new float [ this.Height , this.Width ];
				for ( int i = 0 ; i < this.Height ; i ++ )
					for ( int b = 0 ; b < this.Width -1 ; b ++ )
					{
						_tmpData [ i , b ] = this [ i , b ];
					}
				_data = _tmpData;
			}
			catch ( Exception ) {}
		} //addCol ( )

		/// <summary> 
		/// Add a row in a matrix instance.
		/// </summary>
		public void addRow ( )
		{
			try
			{
				float [ , ] _tmpData;
				// Same as addCol: Height grows first, and the new last row stays 0.
				this.Height += 1;
				_tmpData = new float [ this.Height , this.Width ];
				for ( int h = 0 ; h < this.Height -1 ; h ++ )
					for ( int i = 0 ; i < this.Width ; i ++ )
					{
						_tmpData [ h , i ] = this [ h , i ];
					}
				_data = _tmpData;
			}
			catch ( Exception ) {}
		} //addRow ( )

		/// <summary> 
		/// Delete a col in a matrix instance.
		/// </summary>
		/// <param name="index">Index of the column to delete.</param>
		public void delCol ( int index )
		{
			try
			{
				float [ , ] _tmpData;
				// Entries at or past index are read from one column to the right, closing the gap.
				// Deleting column 1 of 4 gives new columns 0, 1 and 2 from old columns 0, 2 and 3.
				this.Width -= 1;
				_tmpData = new float [ this.Height , this.Width ];
				for ( int i = 0 ; i < this.Height ; i ++ )
					for ( int b = 0 ; b < this.Width  ; b ++ )
					{
						_tmpData [ i , b ] = this [ i , b >= index ? b+1 : b ];
					}
				_data = _tmpData;
			}
			catch ( Exception ) {}
		} //delCol ( )

		/// <summary> 
		/// delete a row in a matrix instance.
		/// </summary>
		/// <param name="index">Index of the row to delete.</param>
		public void delRow ( int index )
		{
			try
			{
				float [ , ] _tmpData;
				// Rows at or past index are read from one row below, as in delCol.
				this.Height -= 1;
				_tmpData = new float [ this.Height , this.Width ];
				for ( int h = 0 ; h < this.Height ; h ++ )
					for ( int i = 0 ; i < this.Width  ; i ++ )
					{
						_tmpData [ h , i ] = this [ h >= index ? h+1 : h , i ];
					}
				_data = _tmpData;
			}
			catch ( Exception ) {}
		} //delRow ( )

		/// <summary>
		/// Fill the current matrix with another which has same dimensions
		/// </summary>
		/// <param name="matrix">The other matrix</param>
		/// <returns>The current matrix</returns>
		public MatrixDefault Fill ( MatrixDefault matrix )
		{
			// Only a larger source is rejected. A smaller one overwrites the top-left block and
			// leaves the rest unchanged.
			if ( matrix.Width > Width || matrix.Height > Height ) throw new Exception ( "Error in Fill computation: dimensions aren't compatible.\n" );
			for ( int i = 0 ; i < matrix.Height ; i++ ) 
				for ( int j = 0 ; j < matrix.Width ; j++ )
					_data [ i , j ] = matrix [ i , j ];
			return this;
		}

		/// <summary>
		/// Fill the current matrix with the XML content
		/// </summary>
		/// <param name="xml">A string containing the XML content</param>
		public void FillFromXml ( string xml )
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, DTDs or entities that point to external resources are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml ( xml );

			XmlNodeList rows, cols;
			XmlElement docRoot = xmlDoc.CreateElement("element");
			// access the rows of the node
			rows = xmlDoc.GetElementsByTagName ( "row" , "" );
			// The row count must equal Height. Extra or missing rows throw before any value is
			// written.
			if ( rows.Count != this.Height )
			{
				throw ( new Exception ( "[ERROR] this XML file isn't valid." ) );
			}				
			for ( int i = 0 ; i < Height ; i ++ )
			{
				// The row moves out of the document into the detached docRoot. The live rows list
				// then drops it, so index 0 is always the next unread row.
				docRoot.AppendChild ( rows [ 0 ] );
				// access the columns of this row
				cols = docRoot.GetElementsByTagName ( "col" , "" );
				// A row with the wrong column count throws after the earlier rows have already
				// been written.
				if ( cols.Count != this.Width )
				{
					throw ( new Exception ( "[ERROR] : this XML file isn't valid." ) );
				}
				for ( int j = 0 ; j < Width ; j ++ )
				{
					// Parsed with the current culture, matching how toXml writes values.
					this [ i , j ] = Convert.ToSingle ( cols [ j ].InnerText );
				}
				// Empties docRoot so the next lookup sees only the next row's columns.
				docRoot.RemoveAll ();
			}
		}

		/// <summary>
		/// Generates the matrix content as XML
		/// </summary>
		/// <param name="RootElement">The name of the root element used in XML</param>
		/// <returns>The generated XML string</returns>
		public string toXml( string RootElement )
		{
			// Output shape is a root element holding one row per matrix row, each with one col per
			// value. Values are written with ToString under the current culture.
			XmlDocument xmlDoc = new XmlDocument ( );
			try 
			{
				XmlNode newElem;
				XmlElement rootNode;
				// Create the root node
				rootNode = xmlDoc.CreateElement( "", RootElement, "" );

				// Add the root node into the document
				xmlDoc.AppendChild ( rootNode );
				for ( int r = 0 ; r < this.Height ;r ++ ) 
				{
					newElem = xmlDoc.CreateElement ( "", "row" , "" );
					for ( int c = 0 ; c < this.Width ; c ++ )
					{
						// create data node
						XmlNode newElem2 = xmlDoc.CreateElement ( "" , "col", "" );
						// create and attach the value
						newElem2.AppendChild ( xmlDoc.CreateTextNode ( this [ r , c ].ToString ( ) ) );
						// add it
						newElem.AppendChild ( newElem2 );
					}
					// create the rows
					rootNode.AppendChild ( newElem ); 
				}
			}
			catch ( Exception ) {}
			return xmlDoc.OuterXml;
		} //toXml ( string RootElement )

		/// <summary>
		/// Perform the product of two matrices
		/// </summary>
		/// <param name="left_matrix">the left matrix</param>
		/// <param name="right_matrix">the right matrix</param>
		/// <returns>A new instance containing the product of the two matices</returns>
		public static MatrixDefault operator *( MatrixDefault left_matrix , MatrixDefault right_matrix )
		{
			float value;
			MatrixDefault result = null;
			
			// The size check sits outside the try, so a mismatch always reaches the caller.
			if ( left_matrix.Width != right_matrix.Height ) 
				throw new Exception ( "Error in Matrix Multiplication: Matrix dimensions are not compatible.\n" );
			
			try 
			{
				// The result has no parent and no type. This holds for every operator below.
				result = new MatrixDefault( left_matrix.Height , right_matrix.Width );
				for ( int i = 0 ; i < left_matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < right_matrix.Width ; j++ )
					{
						value = 0.0f;
						for ( int k = 0 ; k < left_matrix.Width ; k++ ) 
						{
							value = value + left_matrix [ i , k ] * right_matrix [ k , j ];
						}
						result [ i , j ] = value;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the product of a matrix and a scalar.
		/// </summary>
		/// <param name="matrix">Left side operand.</param>
		/// <param name="scalar">Right side operand.</param>
		/// <returns>A new instance containing the product of the matrix and the scalar.</returns>
		public static MatrixDefault operator *( MatrixDefault matrix , float scalar )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = matrix [ i , j ] * scalar;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the product of a matrix and a scalar.
		/// </summary>
		/// <param name="scalar">Left side operand.</param>
		/// <param name="matrix">Right side operand.</param>
		/// <returns>A new instance containing the product of the matrix and the scalar.</returns>
		public static MatrixDefault operator *( float scalar , MatrixDefault matrix )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = matrix [ i , j ] * scalar;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the addition of two matrices.
		/// </summary>
		/// <param name="left_matrix">Left side operand.</param>
		/// <param name="right_matrix">Right side operand.</param>
		/// <returns>A new instance containing the sum of the two matrices.</returns>
		public static MatrixDefault operator +( MatrixDefault left_matrix , MatrixDefault right_matrix )
		{
			MatrixDefault result = null;
			// As with the product, a size mismatch propagates because it is checked before the
			// try.
			if ( left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height ) 
				throw new Exception ( "Error in Matrix Addition: Matrix dimensions are not compatible.\n" );
			try 
			{
				result = new MatrixDefault( left_matrix.Height , left_matrix.Width );
				for ( int i = 0 ; i < left_matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < left_matrix.Width ; j++ )
					{
						result [ i , j ] = left_matrix [ i , j ] + right_matrix [ i , j ];
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the subtraction of two matrices.
		/// </summary>
		/// <param name="left_matrix">Left side operand.</param>
		/// <param name="right_matrix">Right side operand.</param>
		/// <returns>A new instance containing the subtraction of the two matrices.</returns>
		public static MatrixDefault operator -( MatrixDefault left_matrix , MatrixDefault right_matrix )
		{
			MatrixDefault result = null;
			if ( left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height ) 
				throw new Exception ( "Error in Matrix Addition: Matrix dimensions are not compatible.\n" );
			try
			{
				result = new MatrixDefault( left_matrix.Height , left_matrix.Width );
				for ( int i = 0 ; i < left_matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < left_matrix.Width ; j++ )
					{
						result [ i , j ] = left_matrix [ i , j ] - right_matrix [ i , j ];
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the addition of a matrix with a scalar.
		/// </summary>
		/// <param name="matrix">Left side operand.</param>
		/// <param name="scalar">Right side operand.</param>
		/// <returns>A new instance containing the addition of the matrix and the scalar.</returns>
		public static MatrixDefault operator +( MatrixDefault matrix , float scalar )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = matrix [ i , j ] + scalar;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the subtraction of a matrix with a scalar.
		/// </summary>
		/// <param name="matrix">Left side operand.</param>
		/// <param name="scalar">Right side operand.</param>
		/// <returns>A new instance containing the subtraction of the matrix and the scalar.</returns>
		public static MatrixDefault operator -( MatrixDefault matrix , float scalar )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = matrix [ i , j ] - scalar;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the addition of a scalar with a matrix.
		/// </summary>
		/// <param name="scalar">Left side operand.</param>
		/// <param name="matrix">Right side operand.</param>
		/// <returns>A new instance containing the addition of the scalar and the matrix.</returns>
		public static MatrixDefault operator +( float scalar , MatrixDefault matrix )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = scalar + matrix [ i , j ];
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the subtraction a scalar with a matrix.
		/// </summary>
		/// <param name="scalar">Left side operand.</param>
		/// <param name="matrix">Right side operand.</param>
		/// <returns>A new instance containing the subtraction of the scalar and the matrix.</returns>
		public static MatrixDefault operator -( float scalar , MatrixDefault matrix )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ i , j ] = scalar - matrix [ i , j ];
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}


		/// <summary>
		/// Perform the division of a matrix by another.
		/// </summary>
		/// <param name="left_matrix">Left side operand.</param>
		/// <param name="right_matrix">Right side operand.</param>
		/// <returns>A new instance containing the division of a matrix by another.</returns>
		public static MatrixDefault operator / ( MatrixDefault left_matrix , MatrixDefault right_matrix )
		{
			MatrixDefault result = null;
			if ( left_matrix.Width != right_matrix.Width || left_matrix.Height != right_matrix.Height ) 
				throw new Exception ( "Error in Matrix 'Division': Matrix dimensions are not compatible.\n" );
			try
			{
				result = new MatrixDefault( left_matrix.Height , left_matrix.Width );
				for ( int i = 0 ; i < left_matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < left_matrix.Width ; j++ )
					{
						// Any zero divisor throws. The DivideByZeroException catch rethrows it
						// before the general catch is reached.
						if ( right_matrix [ i , j ] != 0 ) 
						{
							result [ i , j ] = left_matrix [ i , j ] / right_matrix [ i , j ];
						}
						else
						{
							throw ( new DivideByZeroException ( "Division by 0" ) );
						}
					}
				}
			}
			catch ( DivideByZeroException ) { throw; }
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the division of a matrix by a scalar.
		/// </summary>
		/// <param name="matrix">Left side operand.</param>
		/// <param name="scalar">Right side operand.</param>
		/// <returns>A new instance containing the division of the matrix by the scalar.</returns>
		public static MatrixDefault operator /( MatrixDefault matrix , float scalar )
		{
			MatrixDefault result = null;
			try 
			{
				result = new MatrixDefault( matrix.Height , matrix.Width );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						// Float division does not throw. A scalar of 0 yields infinity or NaN
						// entries, unlike the matrix-by-matrix division.
						result [ i , j ] = matrix [ i , j ] / scalar;
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Perform the tranpose of a matrix.
		/// </summary>
		/// <param name="matrix">Matrix to transpose.</param>
		/// <returns>A new instance containing the transposed matrix.</returns>
		public static MatrixDefault operator ~( MatrixDefault matrix )
		{
			MatrixDefault result = null;
			try
			{
				// The shape swaps, so a 2x3 matrix gives 3x2.
				result = new MatrixDefault( matrix.Width , matrix.Height );
				for ( int i = 0 ; i < matrix.Height ; i++ ) 
				{
					for ( int j = 0 ; j < matrix.Width ; j++ )
					{
						result [ j , i ] = matrix [ i , j ];
					}
				}
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// Create an identity matrix.
		/// </summary>
		/// <param name="dimension">Number of rows and columns of the matrix.</param>
		/// <returns>A new instance containing a matrix full of zero except for the diag
		/// which contains ones.</returns>
		public static MatrixDefault IdentityMatrix ( int dimension )
		{
			// Off-diagonal entries rely on the zero default of a new float array.
			MatrixDefault result = new MatrixDefault ( dimension , dimension );
			for ( int i = 0 ; i < dimension ; i++ )
			{
				result [ i , i ] = 1;
			}		
			return result;
		}

		/// <summary>
		/// Create a unit matrix.
		/// </summary>
		/// <param name="height">The number of rows.</param>
		/// <param name="width">The number of columns.</param>
		/// <returns>A new instance containing a matrix full of ones.</returns>
		public static MatrixDefault UnitMatrix ( int height , int width ) 
		{
			MatrixDefault result = new MatrixDefault ( height , width );
			for ( int i = 0 ; i < height ; i++ ) 
			{
				for ( int j = 0 ; j < width ; j++ ) 
				{
					result [ i , j ] = 1;
				}
			}		
			return result;
		}


		/// <summary>
		/// This method returns the absolute value of a matrix element by element.
		/// </summary>
		/// <returns></returns>
		public MatrixDefault Absolute_Value ( )
		{
			MatrixDefault result = new MatrixDefault ( this.Height , this.Width );
			try
			{
				for ( int i = 0 ; i < this.Height ; i++ ) 
				{
					for ( int j = 0 ; j < this.Width ; j++ )
					{
						result [ i , j ] = ( ( this [ i , j ] >= 0 ) ? 
							this [ i , j ] : -this [ i , j ] );
					}
				}			
			}
			catch ( Exception ) {}
			return result;
		}

		/// <summary>
		/// This method returns the sign of a matrix element by element.
		/// </summary>
		/// <returns></returns>
		public MatrixDefault Sign ( )
		{
			// +1 if x>0, 0 if x=0, -1 if x<0
			MatrixDefault result = new MatrixDefault ( this.Height , this.Width );
			try
			{
				for ( int i = 0 ; i < this.Height ; i++ ) 
				{
					for ( int j = 0 ; j < this.Width ; j++ )
					{
						// Zero, including negative zero, maps to 0.
						result [ i , j ] = ( ( this [ i , j ] == 0 ) ? 0 : 
							 ( ( this [ i , j ] >= 0 ) ? 1 : -1 ) );
					}
				}			
			}
			catch ( Exception ) {}
			return result;
		}

		#endregion 
		
		#region Accessors definitions
	
		/// <summary>
		/// Accessor = number of rows
		/// </summary>
		public int Height { get { return _height; } set { _height = value; } }

		/// <summary>
		/// Accessor  = nb Columns
		/// </summary>
		public int Width { get { return _width; } set { _width = value; } }
	
		/// <summary>
		/// Accessor
		/// </summary>
		public VectorDefault Diag 
		{
			get
			{
				// The vector length is Height, but only the first min(Height, Width) entries are
				// written. A 3x2 matrix fills 2 of 3.
				VectorDefault result = new VectorDefault ( this.Height );
				int n = ( this.Height > this.Width ) ? ( this.Width ) : ( this.Height );
				for ( int i = 0 ; i < n ; i ++ )
					result [ i ] = this [ i , i ];
				return result;
			}
			set 
			{
				// Needs a square matrix and a vector of matching length. Every off-diagonal entry
				// becomes 0.
				if ( this.Width != this.Height ) 
					throw new Exception ( "Error in Diag computation: Matrix isn't sqare.\n" );
				if ( this.Height != value.Height ) 
					throw new Exception ( "Error in Matrix Addition: Matrix dimensions are not compatible.\n" );
				for ( int i = 0 ; i < this.Height ; i++ ) 
					for ( int j = 0 ; j < this.Height ; j++ )
						this [ i , j ] = ( i != j ) ? ( 0 ) : ( value [ i ] );
			} 
		} //Diag

		/// <summary>
		/// Accessor 
		/// </summary>
		public MatrixType Type 
		{ 
			get 
			{ 
				return _matrixType; 
			} 
			set 
			{ 
				_matrixType = value;
			} 
		}

		/// <summary>
		/// Accessor
		/// </summary>
		public Project Parent 
		{
			get { return _parent; }
		}

		/// <summary>
		/// Accessor
		/// </summary>
		public float [,] Data
		{
			get
			{
				// Returns the live array, so writes through it change this matrix. Its size can
				// differ from Height and Width because those setters do not resize it.
				return _data;
			}
		}

		#endregion	
	}
}
