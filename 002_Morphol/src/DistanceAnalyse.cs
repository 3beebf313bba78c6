/*
 * Converts a square matrix of distances, or of similarities when flagged, into two coordinates per
 * row by classical multidimensional scaling. AnalyseDistance works on a private copy of the
 * matrix. It turns similarities into dissimilarities if flagged, then shifts off-diagonal entries
 * by a constant when the triangle inequality fails. It double-centres the squared distances into B
 * and eigendecomposes B. It keeps the two largest eigenvalues with their eigenvector columns and
 * returns those columns scaled by the square roots of the eigenvalues, storing all eigenvalues for
 * EigenValues.
 */
using System;

using Morphol.Matrix;
namespace Morphol
{
	/// <summary>
	/// Summary description for DistanceAnalyse.
	/// </summary>
	public class DistanceAnalyse
	{
		private MatrixDefault _matrixAnalysed;

		private int _lengthMatrix;

		private bool _isSym;

		private VectorDefault _eigenValues;

		public DistanceAnalyse(MatrixDefault matrixAnalysed, bool isSym )
		{
			// The private copy absorbs the in-place transformations, so the caller's matrix keeps
			// its values.
			_matrixAnalysed = (MatrixDefault)matrixAnalysed.Clone();
			// Height alone sets the loop bounds, so the matrix is treated as square.
			_lengthMatrix = matrixAnalysed.Height;
			_isSym = isSym;
		}

		public MatrixDefault AnalyseDistance ( )
		{
			if(_isSym)
			{
				// This must run before the triangle check, which expects dissimilarities.
				TransformSimByDissim();
			}

			//Vérification de l'inégalité triangulaire de la matrice.
			//Si elle n'est pas vrai, on la remplace par une distance
			if ( VerifTriangInequality() == false) 
			{
				ReplaceByDistance();
			}
			
			MatrixDefault matrixB = ScaleBMatrix();
			
			// Calcul des valeurs et vecteurs propres, et ainsi récupération des valeurs propres maximum
			SymmetricMatrixSVD svd = new SymmetricMatrixSVD (matrixB);
			_eigenValues = CreateVector (svd.Eigenvalues);

			// Génération de la matrice de passage (vecteurs propres)
			MatrixDefault passageMatrix = GetPassageMatrix (svd);
			
			//Génération de la matrice Diag
			MatrixDefault matrixDiag = GetDiagMatrix(svd);

			// Extraction des valeurs propres max 1 et 2
			double max1EigenValue = GetMaxEigenValues(svd);
			// The search skips only the index of the first occurrence of the maximum, so an equal
			// eigenvalue elsewhere can still be picked.
			double max2EigenValue = GetSecondMaxEigenValues(svd , max1EigenValue);
				
			//Creation de la matrice diago réduite avec les 2 valeurs propres max
			MatrixDefault reducedMatrixDiag = GetReduceDiagMatrix(max1EigenValue , max2EigenValue);
			
			// Recupération de la position des valeurs max 1 et 2
			int pos1EigenValues = GetPosValue(matrixDiag , (float) max1EigenValue);
			// NaN never compares equal, so the second search cannot land on the first position
			// again.
			matrixDiag [ pos1EigenValues , pos1EigenValues ] = float.NaN; // la valeur propre max 2 peut égaler la max 1 : on la cherche à une autre position
			int pos2EigenValues = GetPosValue(matrixDiag , (float) max2EigenValue);
				
			// Recupération de colonnes correspondantes dans la matrice de passage
			MatrixDefault reducePassageMatrix = GetReducePassageMatrix (passageMatrix , pos1EigenValues , pos2EigenValues);
			
			// Récupération de la matrice x
			return GetX (reducedMatrixDiag , reducePassageMatrix);
		}

		private VectorDefault CreateVector (double[] eigenValues)
		{
			VectorDefault eigenVect = new VectorDefault ( eigenValues.Length );
			for ( int i = 0 ; i < eigenValues.Length ; i ++ )
			{
				eigenVect [ i ] = ( float ) eigenValues [ i ];
			}
			return eigenVect;
		}

		/// <summary>
		/// Tests d_ij &lt;= d_ik + d_kj for i &gt; j and k distinct from both, returning false on
		/// the first violation. Example: d[1,0]=5, d[1,2]=1, d[2,0]=2 fails since 5 &gt; 3.
		/// </summary>
		private bool VerifTriangInequality()
		{
			for(int i=0;i<_lengthMatrix;i++)
			{
				for(int j=0;j<_lengthMatrix;j++)
				{
					for(int k=0;k<_lengthMatrix;k++)
					{
						//Pour tous i,j,k 
						//On vérifie que d_ij <= d_ik + d_kj avec i<>j<>k<>i
						if( i > j )
						{							
							if ( k != j && k != i && _matrixAnalysed[i,j] > (_matrixAnalysed[i,k] + _matrixAnalysed[k,j]) )
							{
								return false;
							}
						}
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Returns the largest excess d_ij - d_ik - d_kj over pairs with i &gt; j, never below 0
		/// because it starts at 0. With the example above it returns 5-1-2 = 2.
		/// </summary>
		private float ScaleConstC() 
		{
			float constC = 0;
			float newConstC;

			for (int i=0 ; i<_lengthMatrix; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{
					for(int k=0;k<_lengthMatrix;k++)
					{						
						if ( i > j )
						{							
							newConstC = _matrixAnalysed[i,j] - _matrixAnalysed[i,k] - _matrixAnalysed[k,j];
							if ( newConstC > constC )
							{
								constC = newConstC;
							}
						}
					}
				}
			}
			return constC;
		}

		/// <summary>
		/// Adding the constant c to every off-diagonal entry restores the inequality: 5+2 &lt;=
		/// (1+2)+(2+2) gives 7 &lt;= 7. The diagonal is forced to 0.
		/// </summary>
		private void ReplaceByDistance() 
		{
			float matrixConstC = ScaleConstC();
			for (int i=0 ; i<_lengthMatrix ; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{		
					if(i != j)
					{
						if(_isSym)
						{
							_matrixAnalysed[i,j] = matrixConstC + _matrixAnalysed[i,j];
						}
						else
						{
							_matrixAnalysed[i,j] = matrixConstC + _matrixAnalysed[i,j];
						}
					}
					else
					{
						_matrixAnalysed[i,j] = 0;
					}
				}
			}
		}

		/// <summary>
		/// Each off-diagonal value becomes max minus itself. With max 10, a similarity of 7 becomes
		/// a distance of 3, and the diagonal becomes 0.
		/// </summary>
		private void TransformSimByDissim()
		{
			float maxValue = GetMaxValue();

			for (int i=0 ; i<_lengthMatrix ; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{
					_matrixAnalysed[i,j] = i == j ? 0 : maxValue - _matrixAnalysed[i,j];
				}
			}
		}

		/// <summary>
		/// Scans only the lower triangle. Starting at 0 means an all-negative matrix yields 0.
		/// </summary>
		private float GetMaxValue()
		{	
			float maxValue=0;

			for (int i=0 ; i<_lengthMatrix ; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{					
					if(i > j)
					{
						float newValue = _matrixAnalysed[i,j];
						if(newValue > maxValue)
						{
							maxValue = newValue;
						}
					}
				}
			}

			return maxValue;
		}

		/// <summary>
		/// Builds B_ij = -½d_ij² + ½(mean of squares in row i) + ½(mean of squares in column j) -
		/// ½(mean of all squares), the double-centred matrix whose eigenvectors give the
		/// coordinates.
		/// </summary>
		private MatrixDefault ScaleBMatrix() 
		{
			MatrixDefault newMatrix;
			float constHalf = 0.5f;

			newMatrix = new MatrixDefault(_lengthMatrix,_lengthMatrix);

			for (int i=0 ; i<_lengthMatrix; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{	
					newMatrix[i,j] = -constHalf * (float) Math.Pow(_matrixAnalysed[i,j],2)
						+ constHalf * Sum1(i) + constHalf * Sum2(j) - constHalf * Sum3();
				}
			}
			return newMatrix;
		}

		/// <summary>
		/// Mean of squared entries in row j, divided by n inside the loop.
		/// </summary>
		private float Sum1(int j)
		{
			float sum = 0;
			for(int i=0;i<_lengthMatrix;i++)
			{
				sum = sum + (float) Math.Pow(_matrixAnalysed[j,i],2) / _lengthMatrix;
			}
			
			return sum;
		}

		/// <summary>
		/// Mean of squared entries in column k.
		/// </summary>
		private float Sum2(int k)
		{
			float sum = 0;
			for(int i=0;i<_lengthMatrix;i++)
			{
				sum = sum + (float) Math.Pow(_matrixAnalysed[i,k],2) / _lengthMatrix;
			}

			return sum;
		}

		/// <summary>
		/// Mean of all n² squared entries.
		/// </summary>
		private float Sum3()
		{
			float sum = 0;
			for(int i=0;i<_lengthMatrix;i++)
			{
				for(int j=0;j<_lengthMatrix;j++)
				{
					sum = sum + (float) Math.Pow(_matrixAnalysed[i,j],2) / (float) Math.Pow(_lengthMatrix,2);
				}
			}

			return sum;
		}

		/// <summary>
		/// Places the eigenvalues on the diagonal in the order the decomposition returns them, so
		/// position i pairs with eigenvector column i.
		/// </summary>
		private MatrixDefault GetDiagMatrix (SymmetricMatrixSVD svd)
		{
			MatrixDefault newMatrix = new MatrixDefault(_lengthMatrix,_lengthMatrix);

			double[] eigenValues = svd.Eigenvalues;
			for (int i=0 ; i<_lengthMatrix ; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{
					if(i == j)
					{
						newMatrix[i,j] = (float) eigenValues[i];
					}
					else
					{
						newMatrix[i,j] = 0;
					}
				}
			}
			return newMatrix;
		}
		
		private MatrixDefault GetReduceDiagMatrix (double max1 , double max2) 
		{	
			MatrixDefault newMatrix = new MatrixDefault(2,2);
			
			newMatrix[0,0] = (float) max1;
			newMatrix[1,1] = (float) max2;
			newMatrix[0,1] = 0;
			newMatrix[1,0] = 0;

			return newMatrix;		
		}

		/// <summary>
		/// Starts at 0, so negative eigenvalues are never chosen, and if none is positive the
		/// result is 0.
		/// </summary>
		private double GetMaxEigenValues(SymmetricMatrixSVD svd) 
		{
			double[] eigenValues = svd.Eigenvalues;
			double max = 0;

			for(int i=0;i<eigenValues.Length;i++)
			{
				if ( eigenValues [ i ] > max ) 
				{
					max = eigenValues [ i ];
				}
			}

			return (max);			
		}

		private double GetSecondMaxEigenValues(SymmetricMatrixSVD svd , double max1) 
		{
			double[] eigenValues = svd.Eigenvalues;
			double max = 0;

			for(int i=0;i<eigenValues.Length;i++)
			{
				if ( eigenValues [ i ] > max && i != Array.IndexOf ( eigenValues , max1 ) ) 
				{
					max = eigenValues [ i ];
				}
			}

			return (max);			
		}

		/// <summary>
		/// Returns the row of the first cell equal to the value, or 0 if none matches. Both loops
		/// use Width, relying on a square matrix.
		/// </summary>
		private int GetPosValue (MatrixDefault matrix , float valueMatrix)
		{
			for(int i=0;i<matrix.Width;i++)
			{
				for(int j=0;j<matrix.Width;j++)
				{
					if ( matrix [ i , j ] == valueMatrix ) 
					{
						return i;
					}
				}
			}

			return (0);
		}

		private MatrixDefault GetPassageMatrix (SymmetricMatrixSVD svd)
		{
			MatrixDefault newMatrix = new MatrixDefault(_lengthMatrix,_lengthMatrix);

			double[,] eigenVectors = svd.Eigenvectors;
			for (int i=0 ; i<_lengthMatrix ; i++)
			{
				for (int j=0;j<_lengthMatrix;j++)
				{
					newMatrix[i,j] = (float) eigenVectors[i,j];
				}
			}
			return newMatrix;
		}

		/// <summary>
		/// Builds an n×2 matrix whose first column is the eigenvector at pos1 and whose second is
		/// the one at pos2.
		/// </summary>
		private MatrixDefault GetReducePassageMatrix (MatrixDefault matrixPassage , int pos1 , int pos2)
		{
			MatrixDefault newMatrix = new MatrixDefault(_lengthMatrix,2);

			for(int i=0; i<_lengthMatrix; i++)
			{
				for (int j=0; j<_lengthMatrix; j++)
				{
					if(j == pos1)
					{
						newMatrix[i,0] = matrixPassage[i,j];
					}
					if(j == pos2)
					{
						newMatrix[i,1] = matrixPassage[i,j];
					}
				}
			}

			return newMatrix;
		}
		
		/// <summary>
		/// The size comes from the first dimension only, so the input is assumed square.
		/// </summary>
		private double[,] ConvertDataMatrixToDouble (float[,] dataMatrix)
		{
			int length = dataMatrix.GetLength(0);

			double[,] doubleMatrix = new double[length,length];
			
			for(int i=0;i<length;i++) 
			{
				for(int j=0;j<length;j++)
				{
					doubleMatrix[i,j] = Convert.ToDouble(dataMatrix[i,j]);
				}
			}
			return doubleMatrix;
		}

		/// <summary>
		/// Replaces the diagonal of DMatrix with square roots in place, then multiplies n×2 by 2×2.
		/// Each output column is an eigenvector scaled by √λ: an eigenvalue of 4 scales its column
		/// by 2.
		/// </summary>
		private MatrixDefault GetX (MatrixDefault DMatrix , 
			MatrixDefault PassageMatrix)
		{
			MatrixDefault X = new MatrixDefault(_lengthMatrix,2);

			for (int i=0; i<2; i++)
			{
				for (int j=0; j<2; j++)
				{
					if ( i == j )
					{
						DMatrix [ i , j ] = ( float ) Math.Sqrt ( DMatrix [ i , j ] ); 
					}
				}
			}
			
			X = PassageMatrix * DMatrix;
			
			return X;
		}

		/// <summary>
		/// Stays null until AnalyseDistance has run.
		/// </summary>
		public VectorDefault EigenValues
		{
			get { return _eigenValues; }
			set { _eigenValues = value; }
		}
	}
}
