using System;

namespace Morphol.Matrix
{
	/// <summary>
	/// Matrice de type colonne
	/// </summary>
	public class VectorDefault : MatrixDefault
	{
		#region constructor

		/// <summary>
		/// Construit une matrice colonne de hauteur h
		/// </summary>
		/// <param name="height"></param>
		public VectorDefault(int height) : base(height,1) 
		{
		}

		/// <summary>
		/// Construit une matrice colonne de hauteur h
		/// </summary>
		/// <param name="height"></param>
		public VectorDefault(Project parent, int height, int width, MatrixType type) : base(parent, height,1,type) 
		{
		}
		#endregion

		#region get and set

		public float this [int i]
		{
			get
			{
				if (i < 0 || i > Height)
					throw new IndexOutOfRangeException();

				return this[i,0];
			}

			set
			{
				if (i < 0 || i > Height)
					throw new IndexOutOfRangeException();

				this[i,0] = value;
			}
		}
		#endregion

		#region member function

		/// <summary>
		/// Renvoi la valeur max du Vector
		/// </summary>
		/// <returns></returns>
		public float max_value()
		{
			// Seeding with the first element rather than zero keeps the result right when every
			// value is negative.
			float max = this[0];
			for (int i = 0; i < Height; i++)
			{
				if (this[i] > max)
					max = this[i];
			}
			return max;
		}

		/// <summary>
		/// renvoi la valeur minimun du vector
		/// </summary>
		/// <returns></returns>
		public float min_value()
		{
			float min = this[0];
			for (int i = 0; i < Height; i++)
			{
				if (this[i] < min)
					min = this[i];
			}
			return min;
		}

		/// <summary>
		/// Overwrites this vector in place with the matrix diagonal and returns it; a 3x3 matrix
		/// needs a vector of height 3.
		/// </summary>
		public VectorDefault FillDiag(MatrixDefault matrix)
		{
			if (matrix.Width != matrix.Height)
			{
				throw new Exception("Error in FillDiag computation: Matrix isn't sqare.\n");
			}

			if (matrix.Width != this.Height)
			{
				throw new Exception("Error in FillDiag computation: Vector dimension isn't compatible .\n");
			}

			for (int i=0; i<this.Height; i++)
				this[i] = matrix[i,i];

			return this;
		}

		public float Sum()
		{
			// Reads the single result cell at [0,0] of the product.
			MatrixDefault a = ~MatrixDefault.UnitMatrix(this.Height,1) * this;
			return a[0,0];
		}

		/// <summary>
		/// Changes this vector in place and returns it; Width is always 1, so the inner loop runs
		/// once per row.
		/// </summary>
		public VectorDefault Absolute_Value()
		{
			for (int i=0; i<Height; i++)
				for (int j=0; j<Width; j++)
					this[i,j] = this[i,j]>=0?this[i,j]:-this[i,j];
			return this;
		}
		#endregion
	}
}
