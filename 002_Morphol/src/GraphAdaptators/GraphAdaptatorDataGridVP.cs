/*
 * Fills a read-only grid with the eigenvalues sorted largest first, each value's share of the
 * total as a percentage, and the running total of those shares. EigenValues must be set before
 * drawing. CreateMatrix replaces the field with the sorted vector, so after a draw the property
 * returns the values in sorted order.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using ExcelDocumentEditor;
using Morphol.FormGraphs;
using Morphol.GraphAdaptators;
using Morphol.Elements;
using Morphol.Matrix;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorDataGridVP : GraphAdaptatorDataGrid
    {
        private VectorDefault _eigenValues;


        // Constructors ================================================================= 

        public GraphAdaptatorDataGridVP(Project project) : base(project)
        {
            _formTitle = XmlLabelHandler.GetMsg("EigenValues");
            this.ReadOnly = true;
        }

        protected override void ComputeAndDrawGraph(FormGraph formGraph)
        {
            MatrixDefault matrix = CreateMatrix();
            
            // Column title
            ArrayList indexEigenValues = new ArrayList();
            ArrayList columnsName = new ArrayList();

            // There is one row label per eigenvalue, numbered from 1. Rows follow the descending
            // order that CreateMatrix produces.
            for(int i = 0; i < _eigenValues.Height; i++)
                indexEigenValues.Add(XmlLabelHandler.GetMsg("EV") + " " + (i+1));

            columnsName.Add(XmlLabelHandler.GetMsg("EV"));
            columnsName.Add(XmlLabelHandler.GetMsg("Inertie"));
            columnsName.Add(XmlLabelHandler.GetMsg("SumInertie"));

            ((FormGraphDataGrid)formGraph).DrawGraph(matrix, indexEigenValues, columnsName);
        }

        private MatrixDefault CreateMatrix()
        {
            // The matrix is sized before the sort, which keeps the same Height: n rows, with
            // columns for value, inertia and cumulative inertia.
            MatrixDefault matrix = new MatrixDefault(_eigenValues.Height, 3);
            _eigenValues = SortEigenValues();
            
            double sum = 0D;

            for (int i = 0; i < _eigenValues.Height; i++)
            {
                matrix[i,0] = (float)Math.Round(_eigenValues[i], 2);
                // Only positive eigenvalues count toward the total, so a negative value gets a
                // negative share.
                sum += Math.Max(0, _eigenValues[i]);
            }

            for (int i = 0; i < _eigenValues.Height; i++)
            {
                // Example: sorted values 3, 1 and 0 give a sum of 4 and shares of 75, 25 and 0.
                matrix[i,1] = (float)Math.Round(ComputeInertie(_eigenValues[i], sum), 2);
            }

            for (int i = 0; i < _eigenValues.Height; i++)
            {
                // The cumulative column sums the already rounded shares, so shares of 75, 25 and 0
                // give 75, 100 and 100.
                matrix[i,2] = (float)Math.Round(ComputeCumul(matrix, i), 2);
            }
            return matrix;
        }

        private float ComputeCumul(MatrixDefault matrix, int j)
        {
            float cumul = 0.0F;
            for (int i = 0; i <= j; i++)
            {
                cumul += matrix[i, 1];
            }

            // The total is capped at 100 so that rounding of the shares cannot push the running
            // total past a full hundred percent.
            return Math.Min(100.0F, cumul);
        }

        private VectorDefault SortEigenValues()
        {
            VectorDefault result = new VectorDefault(_eigenValues.Height);
            _eigenValues = (VectorDefault)new VectorDefault(_eigenValues.Height).Fill(_eigenValues); // sorts a copy: the caller's values stay
            // The value -5000 marks both "no candidate yet" within a pass and an entry already
            // taken. Each outer pass is therefore a selection step that moves the largest
            // remaining value into result[j].
            double max = -5000;
            int index = 0;

            for (int j = 0; j < _eigenValues.Height; j++)
            {
                for (int i = 0; i < _eigenValues.Height; i++)
                {
                    if (max == -5000)
                    {
                        max = _eigenValues[i];
                        index = i;
                    }
                    else
                        if (max < _eigenValues[i])
                        {
                            max = _eigenValues[i];
                            index = i;
                        }

                }
                // Ties keep the lowest index, because only a strictly larger value replaces the
                // candidate.
                result[j] = _eigenValues[index];
                max = -5000;
                _eigenValues[index] = -5000;
            }

            return result;
        }

        /// <summary>
        /// Returns the largest element as a float, or -5000 for an empty array.
        /// </summary>
        private float GetMax(double[] vector)
        {
            float max = -5000;
            for (int i = 0; i < vector.Length; i++)
                if (max < vector[i])
                    max = (float)vector[i];

            return max;
        }

        private float ComputeInertie(double eigenValue, double totalValue)
        {
            return (float)((eigenValue / totalValue) * 100);
        }

        public VectorDefault EigenValues
        {
            get{return _eigenValues;}
            set{_eigenValues = value;}
        }
    }
}
