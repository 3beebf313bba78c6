/*
 * Derives a three-column indicator table from a proximity matrix, one row per proximity row.
 * compute builds three per-row vectors (CT in column 0, CM in column 1, CX in column 2) and copies
 * them into this matrix. The CM threshold is the number of defined variables minus one, read from
 * the parent project each time. GetCMList and GetCMListForKeptScenario report the columns that
 * pass that threshold. Both constructors set the proximity source before calling compute, then
 * register this instance as the project's MatrixI.
 */
using System;
using System.Collections;

namespace Morphol.Matrix
{
    /// <summary>
    /// Summary description for MatrixIndicators.
    /// </summary>
    public class MatrixIndicators : MatrixComputed, IObserver
    {
        private int _nbScenarios;
        /// <summary>
        /// Source of every indicator; compute and the list methods read its rows and columns
        /// directly.
        /// </summary>
        private MatrixProximities _matrixProximities;

        #region Constructor
        /// <summary>
        /// Takes the proximity matrix already stored on the project, so project.MatrixP must be set
        /// before this runs.
        /// </summary>
        public MatrixIndicators(Project project, int nbScenarios) : base(project, nbScenarios, 3, MatrixType.MatrixIndicators)
        {
            _parent = project;
            _nbScenarios = nbScenarios;
            _matrixProximities = project.MatrixP;
            this.compute();
            project.MatrixI = this;
        }

        /// <summary>
        /// Same as the first constructor but computes from the given proximity matrix instead of
        /// project.MatrixP.
        /// </summary>
        public MatrixIndicators(Project project, int nbScenarios, MatrixProximities matrixProximities) : base(project, nbScenarios, 3, MatrixType.MatrixIndicators)
        {
            _parent = project;
            _nbScenarios = nbScenarios;
            _matrixProximities = matrixProximities;
            this.compute();
            project.MatrixI = this;
        }
        #endregion

        /// <summary>
        /// Worked example with 4 defined variables (threshold 3) and a row [3, 1, 4, 0]: CT = 8, CM
        /// = 2, CX = 1.
        /// </summary>
        public override void compute()
        {
            VectorDefault vectorCT = computeCT();
            VectorDefault vectorCM = computeCM();
            VectorDefault vectorCX = computeCX();

            // Its returned list is not kept here.
            GetCMList();

            for (int i = 0; i < vectorCT.Height; i++)
            {
                this[i, 0] = vectorCT[i];
            }

            for (int j = 0; j < vectorCM.Height; j++)
            {
                this[j, 1] = vectorCM[j];
            }

            for (int k = 0; k < vectorCX.Height; k++)
            {
                this[k, 2] = vectorCX[k];
            }
        }

        private VectorDefault computeCT()
        {
            VectorDefault VectorCT = new VectorDefault(_matrixProximities.Height);
            for (int i = 0; i < _matrixProximities.Height; i++)
            {
                for (int j = 0; j < _matrixProximities.Width; j++)
                {
                    // Entries of -1 are left out of the sum.
                    if (_matrixProximities[i, j] != -1) //si la valeur maximale n'a pas ete depasse
                    {
                        VectorCT[i] = VectorCT[i] + _matrixProximities[i, j]; //on cumule la nouvelle valeur
                    }
                }
            }
            return VectorCT;
        }

        private VectorDefault computeCM()
        {
            VectorDefault VectorCM = new VectorDefault(_matrixProximities.Height);
            for (int i = 0; i < _matrixProximities.Height; i++)
            {

                for (int j = 0; j < _matrixProximities.Width; j++)
                {
                    // An entry counts when it is at least the defined-variable count minus one.
                    if (_matrixProximities[i, j] >= _parent.VariableList.GetNbVarDefined() - 1)
                    {

                        VectorCM[i] = VectorCM[i] + 1; //on ajoute un au nombre de CM
                    }
                }
            }
            return VectorCM;
        }

        private VectorDefault computeCX()
        {
            VectorDefault VectorCX = new VectorDefault(_matrixProximities.Height);
            for (int i = 0; i < _matrixProximities.Height; i++)
            {
                for (int j = 0; j < _matrixProximities.Width; j++)
                {
                    if (_matrixProximities[i, j] == 0)
                    {
                        VectorCX[i] = VectorCX[i] + 1; //on ajoute un au nombre de CX
                    }
                }
            }
            return VectorCX;
        }

        /// <summary>
        /// Returns one string per row listing the 1-based columns that meet the CM threshold,
        /// joined by semicolons; for a row [3, 1, 4, 0] with threshold 3 that is "1;3", and a row
        /// with no match gives an empty string.
        /// </summary>
        public ArrayList GetCMList()
        {
            ArrayList tabCMs = new ArrayList();
            for (int i = 0; i < _matrixProximities.Height; i++)
            {
                string stringCM = "";
                for (int j = 0; j < _matrixProximities.Width; j++)
                {

                    if (_matrixProximities[i, j] >= _parent.VariableList.GetNbVarDefined() - 1)
                    {
                        if (stringCM != String.Empty && stringCM != "")
                        {
                            stringCM = stringCM + ";" + (j + 1);
                        }
                        else
                        {
                            stringCM = "" + (j + 1);
                        }
                    }
                }
                tabCMs.Add(stringCM);
            }
            return tabCMs;
        }

        /// <summary>
        /// Same threshold test, but only rows whose scenario at the same index in ViewScenarioList
        /// is kept, and each column number is preceded by a space, e.g. " 1 3".
        /// </summary>
        public ArrayList GetCMListForKeptScenario()
        {
            ArrayList tabCMs = new ArrayList();
            for (int i = 0; i < _matrixProximities.Height; i++)
            {

                if (_parent.ViewScenarioList[i].IsKept)
                {
                    Console.WriteLine("isKept : " + _parent.ViewScenarioList[i].ToArray()[0]);
                    string stringCM = "";
                    for (int j = 0; j < _matrixProximities.Width; j++)
                    {

                        if (_matrixProximities[i, j] >= _parent.VariableList.GetNbVarDefined() - 1)
                        {
                            stringCM = stringCM + " " + (j + 1);
                        }
                    }
                    tabCMs.Add(stringCM);
                }
            }
            return tabCMs;

        }

        /// <summary>
        /// Recomputes first so the values are current when inspectObservers runs.
        /// </summary>
        public override void UpdateData()
        {
            this.compute();
            this.inspectObservers();
        }

    }
}
