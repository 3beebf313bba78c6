/*
 * Computes the eigenvalues and eigenvectors of a square symmetric matrix with the cyclic Jacobi
 * rotation method. The constructor rejects non-square input and copies the float data into a
 * double array. It then seeds the eigenvalue array with the diagonal and the eigenvector array
 * with the identity, and runs the sweeps in compute. Each sweep zeroes upper-triangle off-diagonal
 * elements one at a time with plane rotations, and applies the same rotation to the eigenvector
 * columns. The properties return the two field arrays themselves, so a caller that changes them
 * changes this object's results.
 */
using System;
using System.Windows.Forms;

namespace Morphol
{
    /// <summary>
    /// Singular Value Decomposition (SVD) for a square symmetric matrix.
    /// </summary>
    public class SymmetricMatrixSVD
    {
        /// <summary>
        /// Upper bound on full sweeps; if the off-diagonal sum has not reached exactly zero by
        /// then, compute returns with the current values and gives no signal.
        /// </summary>
        private static readonly int maxIterations = 100;
        /// <summary>
        /// Relative tolerance: an element smaller than this fraction of a diagonal value counts as
        /// negligible.
        /// </summary>
        private static readonly double epsPrec = 1E-15;

        private int size;

        /// <summary>
        /// Accumulated product of all rotations; column k ends up as the eigenvector for
        /// diagonal[k].
        /// </summary>
        private double[,] eigenVectors;

        /// <summary>
        /// Running eigenvalue estimates, indexed like the eigenvector columns.
        /// </summary>
        private double[] diagonal;


        /// <summary>  
        /// Constructs decomposition.
        /// </summary>
        /// <remarks>
        /// Performs the decomposition operation. 
        /// </remarks>
        /// <param name="symmetricMatrix">Initialized symmetric matrix.</param>
        public SymmetricMatrixSVD(global::Morphol.Matrix.MatrixDefault symmetricMatrix)
        {
            // Square symmetric matrix.
            size = symmetricMatrix.Height;

            // Check matrix is square
            if( size != symmetricMatrix.Width) {
                
                // The dialog appears before the exception propagates, so the caller must still
                // handle the ArgumentException.
                MessageBox.Show("La matrice n'est pas une matrice carrée");
                throw new ArgumentException("La matrice n'est pas une matrice carrée");
            }

            // Working copy; compute clones it again, so the caller's float data is never altered.
            double[,] A = ConvertDataMatrixToDouble(symmetricMatrix.Data);

            // Initialize store for eigenvectors.
            diagonal = CopyDiag(A); // Modifed by Calculations.
            // A new double array starts all zero, so FillDiag setting the diagonal to 1 yields the
            // identity.
            eigenVectors = new double[size, size];

            // Initialize eigenvectors to identity matrix.
            FillDiag(eigenVectors);

            // Perform calculations;
            compute(A);
        }

        /// <summary>
        /// Visits every cell but keeps only i == j; for size 3 it copies [0,0], [1,1] and [2,2].
        /// </summary>
        private double[] CopyDiag(double[,] matrix) {

            double[] copy = new double[size];

            for (int i = 0; i < size; i++) {
                for (int j = 0; j < size; j++) {

                    if( i == j) {
                        copy[i] = matrix[i, j];
                    }
                }
            }

            return copy;

        }

        private void FillDiag(double[,] matrix) {
            for (int i = 0; i < size; i++) {
                for (int j = 0; j < size; j++) {

                    if(i == j) {
                        matrix[i, j] = 1.0;
                    }
                }
            }
        }

        private double[] CloneVector(double[] vector) {

            double[] copy = new double[vector.Length];

            for (int i = 0; i < vector.Length; i++) {
                copy[i] = vector[i];
            }

            return copy;

        }

        private double[,] CloneMatrix(double[,] matrix) {

            double[,] copy = new double[size, size];

            for (int i = 0; i < size; i++) {
                for (int j = 0; j < size; j++) {
                    copy[i, j] = matrix[i, j];
                }
            }

            return copy;

        }

        /// <summary>
        /// The row count from GetLength(0) is used for both dimensions, and this local size hides
        /// the field.
        /// </summary>
        private double[,] ConvertDataMatrixToDouble(float[,] dataMatrix) {

            int size = dataMatrix.GetLength(0);

            double[,] result = new double[size, size];

            for (int i = 0; i < size; i++) {
                for (int j = 0; j < size; j++) {
                    result[i, j] = Convert.ToDouble( dataMatrix[i, j] );
                }
            }

            return result;
        }



        /// <summary>
        /// Example: for [[2,1],[1,2]] the first sweep has tau 0, theta 0 and t 1, so c = s ≈
        /// 0.7071. The diagonal becomes [1,3], and the eigenvector columns become (0.7071,-0.7071)
        /// and (0.7071,0.7071). The next sweep finds off 0 and returns. A SystemException inside is
        /// caught and only its message is printed, so the fields keep partial results.
        /// </summary>
        private void compute(double[,] symmetricMatrix)
        {


            try
            {
                double epsREQ;
                // result holds the diagonal at the start of the sweep, and q collects this sweep's
                // diagonal corrections.
                double[] result = CloneVector(diagonal);
                double[] q = new double[size];
                double[,] S = CloneMatrix(symmetricMatrix);


                // Iterate until convergence.
                for (int iter = 1; iter <= maxIterations; iter++)
                {
                    // Measure off-diagonal element-sum of the matrix;
                    // if(off < eps) then set flag; after 5th iteration only.
                    double off = 0.0;         // off-diagonal element sum.

                    // Only the strict upper triangle is summed and rotated; the lower triangle of
                    // S is never read.
                    for (int i = 0; i < size - 1; i++)
                    {
                        for (int j = i + 1; j < size; j++)
                        {
                            off += Math.Abs(S[i, j]);
                        }
                    }

                    // Return with current eigenvalues and eigenvectors.
                    if (off == 0.0)
                        return;

                    // In sweeps 1 to 4, only elements above 0.2 times the mean absolute
                    // off-diagonal value per cell are rotated; off 1 with size 2 gives a threshold
                    // of 0.05. From sweep 5 on, every nonzero element qualifies.
                    if (iter < 5)
                        epsREQ = 0.2 * off / (size * size);
                    else
                        epsREQ = 0.0;


                    // Rotate all off-diagonal elements.
                    for (int i = 0; i < size - 1; i++)
                    {
                        for (int j = i + 1; j < size; j++)
                        {
                            double absSij = Math.Abs(S[i, j]);
                            double t, c, s, tau;

                            // From sweep 6 on, an element negligible against both diagonal entries
                            // is set to zero directly instead of being rotated.
                            if (iter > 5 && 
                                absSij < epsPrec * Math.Abs(diagonal[i]) &&                
                                absSij < epsPrec * Math.Abs(diagonal[j])) 
                            {
                                S[i, j] = 0;
                            }
                            else if( Math.Abs(S[i, j]) > epsREQ)
                            {
                                tau = diagonal[j] - diagonal[i];

                                // When the element is tiny compared with the diagonal gap, t is
                                // taken as S[i,j]/tau, which avoids squaring a huge theta below.
                                if(absSij < epsPrec * Math.Abs(tau)) {
                                    t = S[i, j] / tau;
                                }
                                else
                                {        // Calculate rotation angle.
                                    // t is the smaller root of t² + 2θt − 1 = 0, the tangent of
                                    // the rotation angle, with magnitude at most 1 and the same
                                    // sign as theta.
                                    double theta = 0.5 * tau / S[i, j];
                                    t = 1.0 / (Math.Abs(theta) + Math.Sqrt(1.0 + theta * theta));

                                    if (theta < 0.0)
                                        t = -t;
                                }

                                // New squared diagonal elements.
                                c = 1.0 / Math.Sqrt(1.0 + t * t);
                                s = t * c;
                                // rot is tan(φ/2), which lets jacobiRotate write each update as a
                                // correction to the old value.
                                double rot = s / (1.0 + c);
                                // tau now holds the amount by which diagonal[i] falls and
                                // diagonal[j] rises.
                                tau = t * S[i, j];

                                // Save on q.
                                q[i] = q[i] - tau;
                                q[j] = q[j] + tau;

                                diagonal[i] = diagonal[i] - tau;
                                diagonal[j] = diagonal[j] + tau;

                                S[i, j] = 0.0;


                                // Rotate elements 1 <= k < i.
                                for (int k = 0; k < i; k++)
                                {
                                    jacobiRotate(S, rot, s, k, i, k, j);
                                }

                                // Rotate elements i < k < j.
                                for (int k = i + 1; k < j; k++)
                                {
                                    jacobiRotate(S, rot, s, i, k, k, j);
                                }

                                // Rotate elements j < k <= size.
                                for (int k = j + 1; k < size; k++)
                                {
                                    jacobiRotate(S, rot, s, i, k, j, k);
                                }

                                // Update eigenvectors.
                                for (int k = 0; k < size; k++)
                                {
                                    // Columns i and j of the eigenvector matrix receive the same
                                    // rotation in every row k.
                                    jacobiRotate(eigenVectors, rot, s, k, i, k, j);
                                }
                            }
                        }
                    }

                    // Update diagonal.
                    for (int i = 0; i < size; i++) {
                        // The diagonal is reset to the sweep's starting values plus the summed
                        // corrections, and q is cleared for the next sweep.
                        result[i] = result[i] + q[i];
                        diagonal[i] = result[i];
                        q[i] = 0.0;
                    }
                }
            }
            catch (SystemException e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Because c = 1 − s·rot, the two updates equal c·a − s·b and s·a + c·b, where a = m[j1,k1]
        /// and b = m[j2,k2].
        /// </summary>
        private void jacobiRotate(double[,] m, double rot, double s, int j1, int k1, int j2, int k2)
        {
            double temp1 = m[j1, k1];
            double temp2 = m[j2, k2];

            // New temporary values.
            m[j1, k1] = temp1 - s * (temp2 + temp1 * rot);  
            m[j2, k2] = temp2 + s * (temp1 - temp2 * rot);
        }

        public double[] Eigenvalues 
            { get { return diagonal; } }

        public double[,] Eigenvectors 
            { get { return eigenVectors; } }

    }
}
