/*
 * Holds one project in memory: domains, variables with their hypotheses, users, and scenario lists
 * for exclusions, preferences, selections and kept scenarios. It turns them into scenarios, each
 * of which takes one hypothesis per variable. BuildScenarios puts the kept scenarios first, then
 * the scenarios built around each preference, then plain combinations in odometer order, stopping
 * near 5000 entries, and it shows the first 50 as the view list. Setting the view list rebuilds
 * the proximity matrix and calls UpdateAll, which refreshes each registered observer whose type is
 * in the update list. LoadFile and SaveFile move this state to and from XML through the XMLData
 * singleton, and WndOpen keeps one MDI child window per window type.
 */
using System;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using WordDocumentEditor;
using Morphol.Dialogs;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.Matrix;
using Morphol.Miscellaneous;
using Morphol.GraphAdaptators;
namespace Morphol
{
    /// <summary>
    /// The static _hasChanged flag is the only state shared between instances; every other field
    /// belongs to one project.
    /// </summary>
    public class Project
    {
        // structures
        private string _name;        
        /// <summary>
        /// Path of the template that CreateWordDocument loads; the public constructor copies it
        /// from the parent form.
        /// </summary>
        private string _template;
        private string _abstract;
        /// <summary>
        /// Written through FileName, whose setter also marks the project as changed.
        /// </summary>
        private string _currentFilename;
        private Form _parentForm;

        private MatrixProximities _matrixProximities;
        private MatrixIndicators _matrixIndicators;

        /// <summary>
        /// Static, so creating or saving any Project sets or clears the same flag for all of them.
        /// </summary>
        private static bool _hasChanged;
        /// <summary>
        /// Number of hypothesis combinations computed by BuildScenarios, capped at 100000; it is
        /// not the number of scenarios actually built.
        /// </summary>
        private int _totalScenarios;
        /// <summary>
        /// When true, LoadFile appends an extra "Other" hypothesis per variable; it is saved as
        /// bool.ToString, so LoadFile only compares the text with "True".
        /// </summary>
        private bool _useOther = true;
        private string _startupPath = Application.StartupPath;

        // collections
        private Hashtable _wndMap = new Hashtable();
        /// <summary>
        /// Maps a type's full name (Type.ToString) to its single IObserver; a second registration
        /// for the same type replaces the first.
        /// </summary>
        private Hashtable _dependancyMap = new Hashtable();

        // lists
        private UserList _userList = new UserList();
        private DomainList _domainList = new DomainList();
        private VariableList _variableList = new VariableList();
        private HypothesisList _hypothesisList = new HypothesisList();
        /// <summary>
        /// Each ScenarioList below holds scenarios whose HypothesisList is matched against a
        /// candidate by short label in IsInHypothesisList.
        /// </summary>
        private ScenarioList _exclusionList = new ScenarioList();
        private ScenarioList _preferenceList = new ScenarioList();
        private ScenarioList _selectionList = new ScenarioList();
        /// <summary>
        /// Scenarios kept by the user; BuildScenarios places them at the start of _scenarioList and
        /// keeps new combinations from duplicating them.
        /// </summary>
        private ScenarioList _keptList = new ScenarioList();
        /// <summary>
        /// All generated scenarios, at most about 5000, in the order kept, preferred, plain
        /// combinations.
        /// </summary>
        private ScenarioList _scenarioList = new ScenarioList();
        /// <summary>
        /// First 50 entries of _scenarioList; the proximity matrix is sized from this list.
        /// </summary>
        private ScenarioList _viewScenarioList = new ScenarioList();

        /// <summary>
        /// LoadFailed returns the negation of this value.
        /// </summary>
        private bool _isValidXML = true;
        
        /// <summary>
        /// Adaptator instances created by GraphAdaptatorsRegister; GraphAdaptatorGetByType searches
        /// them by exact type.
        /// </summary>
        private ArrayList _graphAdaptatorList = new ArrayList();
        /// <summary>
        /// Holds Types, not instances; UpdateAll looks each one up in _dependancyMap, so only types
        /// with a registered observer are refreshed, in this list's order.
        /// </summary>
        private ArrayList _updateAllList = new ArrayList();

        private delegate void MatrixConstructorDelegate();

        // new project constructor
        private Project(DomainList domList, VariableList varList, HypothesisList hypList, UserList userList)
        {
            _domainList = domList;
            _variableList = varList;
            _hypothesisList = hypList;
            _userList = userList;
        }

        /// <summary>
        /// Builds an empty project; the parent form must be a Morphol form because it is cast to
        /// one here and in other members.
        /// </summary>
        public Project(Form parentForm)
        {
            _currentFilename = "";

            // _parentForm must be set before the next line, because the ParentForm property reads
            // it.
            _parentForm = parentForm;            
            _template = ((Morphol)ParentForm).TemplateFile;
            _hasChanged = true;
            _name = "";
            // Going through the Abstract setter also sets _hasChanged, so a new project counts as
            // unsaved.
            Abstract = "";
            
            // The order of these types is the order in which UpdateAll refreshes their observers.
            _updateAllList.Add(typeof(GraphAdaptatorDataGridProximities));
            _updateAllList.Add(typeof(GraphAdaptatorDataGridIndicators));
            _updateAllList.Add(typeof(GraphAdaptatorGraphProximities));
            _updateAllList.Add(typeof(GraphAdaptatorPlanProximities));
            _updateAllList.Add(typeof(GraphAdaptatorNbScenarios));            
            _updateAllList.Add(typeof(GraphAdaptatorScenarioSelection));
            _updateAllList.Add(typeof(GraphAdaptatorScenariosGDI));
            _updateAllList.Add(typeof(GraphAdaptatorScenariosGDIArray));
            _updateAllList.Add(typeof(GraphAdaptatorScenariosGDIList));
            _updateAllList.Add(typeof(GraphAdaptatorScenarioAnalysis));
            _updateAllList.Add(typeof(GraphAdaptatorTabHypothesis));
            _updateAllList.Add(typeof(GraphAdaptatorExclusionList));
            _updateAllList.Add(typeof(GraphAdaptatorPreferenceList));

            GDIListView.Instance.Copyright = "© Example Lab";            
            // GDIListView is a single shared instance, so these settings apply to every project,
            // and each new Project writes them again.
            GDIListView.Instance.ShowFontSelectionDialog = false;
            GDIListView.Instance.Font = parentForm.Font;
            GDIListView.Instance.Spacing = 2;

            // Registration comes last because each adaptator receives this fully initialised
            // project.
            GraphAdaptatorsRegister();
        }

        // load a project
        public Project(string fileName, Form parentForm) : this (parentForm)
        {
            LoadFile(fileName);
            ComputeMatrices();
            SetMenuResultEnabledStatus();
            // Cleared last because the base constructor and the FileName setter inside LoadFile
            // both set the flag to true.
            _hasChanged = false;
        }

        /// <summary>
        /// The results menu is enabled whenever a scenario list exists, even an empty one; it is
        /// disabled only if _scenarioList was set to null.
        /// </summary>
        private void SetMenuResultEnabledStatus()
        {
            if (_scenarioList == null)
                ((Morphol)_parentForm).DisableMenuResult();
            else
                ((Morphol)_parentForm).ActivateMenuResult();
        }

        /// <summary>
        /// Builds the scenarios implied by each preference: variables that the preference does not
        /// fix are enumerated, and each combination of them is merged with the preference into a
        /// full scenario. A candidate is dropped if it matches an exclusion, a kept scenario or an
        /// earlier preference, so a scenario matching two preferences appears only once, under the
        /// first. nbScenario is the count already in the list, so with 3 kept scenarios the budget
        /// is 4997.
        /// </summary>
        private ScenarioList BuildAllPrefferedScenarios(int nbScenario)
        {
            int _nbScenarioBuilded = 0;
            VariableList _partialVarList = new VariableList();
            ScenarioList _partialScenarioList;
            ScenarioList _globalPreferredScenarioList = new ScenarioList();

            for (int i = 0; i < _preferenceList.Count; i++)
            {
                // Stops before starting another preference once the accepted scenarios fill the
                // budget.
                if (_nbScenarioBuilded >= 5000 - nbScenario)
                    return _globalPreferredScenarioList;
                _partialVarList = CreatePartialVarList(_preferenceList[i].HypothesisList);
                _partialScenarioList = BuildScenarios(_partialVarList);
                _partialScenarioList = BuildFullScenarios(_partialScenarioList, _preferenceList[i]);
                for (int j = 0; j < _partialScenarioList.Count; j++)
                {
                    // Counts accepted scenarios from earlier preferences plus this candidate's
                    // position in the current list, so rejected candidates of this preference
                    // still use up budget.
                    if (_nbScenarioBuilded + j >= 5000 - nbScenario)
                        return _globalPreferredScenarioList;
                    if (!ContainsExclusion(_partialScenarioList[j].HypothesisList) && !ContainsKept(_partialScenarioList[j].HypothesisList) && !ContainsOldPreferences(_partialScenarioList[j].HypothesisList, GetOldPreferenceList(i)))
                    {
                        _partialScenarioList[j].IsPreferred = true;
                        _globalPreferredScenarioList.Add(_partialScenarioList[j]);
                    }
                }
                // Recounts from the list itself, so only accepted scenarios carry over to the next
                // preference.
                _nbScenarioBuilded = _globalPreferredScenarioList.Count;
            }
            return _globalPreferredScenarioList;
        }

        /// <summary>
        /// Returns the preferences at positions 0 to i-1; for i = 0 the list is empty and nothing
        /// counts as an earlier preference.
        /// </summary>
        private ScenarioList GetOldPreferenceList(int i)
        {
            ScenarioList oldPrefList = new ScenarioList();
            for (int j = 0; j < i; j++)
                oldPrefList.Add(_preferenceList[j]);
            return oldPrefList;
        }

        /// <summary>
        /// Returns the variables not fixed by any hypothesis in hypList, that is, the ones still
        /// free to vary.
        /// </summary>
        private VariableList CreatePartialVarList(HypothesisList hypList)
        {
            VariableList partialVarList = new VariableList();

            foreach (Variable var in _variableList)
            {
                if (!CompareVarToPref(var, hypList))
                    partialVarList.Add(var);
            }
            return partialVarList;
        }

        /// <summary>
        /// Matches variables by both short and long label rather than by reference.
        /// </summary>
        private bool CompareVarToPref(Variable var, HypothesisList hypList)
        {
            foreach (Hypothesis hyp in hypList)
            {
                if (hyp.Variable.ShortLabel == var.ShortLabel && hyp.Variable.LongLabel == var.LongLabel) 
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each partial combination of free variables becomes one full scenario by adding the
        /// preference's fixed hypotheses.
        /// </summary>
        private ScenarioList BuildFullScenarios(ScenarioList sList, Scenario preference)
        {
            ScenarioList fullScenarioList = new ScenarioList();

            for(int i = 0; i < sList.Count ; i++)
            {
                fullScenarioList.Add(new Scenario(CreateHypothesisList(sList[i].HypothesisList, preference)));
            }

            return fullScenarioList;
        }

        /// <summary>
        /// Appending both lists first gives the result one slot per variable; the two overwrite
        /// loops then move each hypothesis to the slot given by its Variable.Index. With variables
        /// A(0), B(1), C(2), preference [b1] and partial [a2, c1], the appends give [a2, c1, b1]
        /// and the overwrites give [a2, b1, c1]. Every Variable.Index must be smaller than the
        /// combined count.
        /// </summary>
        private HypothesisList CreateHypothesisList(HypothesisList hypList, Scenario preference)
        {
            HypothesisList hypothesisList = new HypothesisList();
            int hypIndex;

            for (int i = 0; i < hypList.Count; i++)
                hypothesisList.Add(hypList[i]);

            for (int i = 0; i < preference.HypothesisList.Count; i++)
                hypothesisList.Add(preference.HypothesisList[i]);

            for (int i = 0; i < hypList.Count; i++)
            {
                hypIndex = hypList[i].Variable.Index;
                hypothesisList[hypIndex] = hypList[i];
            }

            for (int i = 0; i < preference.HypothesisList.Count; i++)
            {
                hypIndex = (preference.HypothesisList[i]).Variable.Index;
                hypothesisList[hypIndex] = preference.HypothesisList[i];
            }
            return hypothesisList;
        }

        /// <summary>
        /// Rebuilds _scenarioList from scratch and then resets the view list, which also recomputes
        /// the matrices.
        /// </summary>
        public void BuildScenarios()
        {
            int indexVar = 0;
            int _nbBlocScenario = 0;
            int _nbScenario;
            int _nbScenarioExcluded = 0;
            int _nbScenarioPreference = 0;


            _scenarioList.Clear();

			// Kept scenarios also get the preferred or excluded flag if they contain a preference
			// or an exclusion; these flags are set here but never cleared.
			foreach(Scenario s in _keptList)
			{
				s.IsKept = true;

				if(ContainsPreference(s.HypothesisList))
					s.IsPreferred = true;

				if(ContainsExclusion(s.HypothesisList))
					s.IsExcluded = true;
			}
            
            // Excluded kept scenarios are added to the loop limit below, so they do not use up any
            // of the 5000 places.
            _nbScenarioExcluded = GetNbScenarioExcluded(_keptList);
            _scenarioList = (ScenarioList)_keptList.Clone();
            _totalScenarios = GetTotalScenarios();

            // no scenario while a variable has no hypothesis yet
            foreach (Variable var in _variableList)
            {
                // A variable with no hypothesis allows no combination, so only the kept scenarios
                // are shown.
                if (var.HypothesisList.Count == 0)
                {
                    InitViewScenarioList();
                    return;
                }
            }
            
            #region Build Preferences
            
            // The budget passed in is the number of kept scenarios already in the list.
            _scenarioList.Add(BuildAllPrefferedScenarios(_scenarioList.Count));

            _nbScenarioPreference = _scenarioList.Count;

            if ((_nbScenarioPreference) >= 5000)
            {
                InitViewScenarioList();
                return;
            }

            // _totalScenarios is already capped at 100000, so with more combinations than that
            // only the first 100000 in odometer order are tried.
            _nbScenario = Math.Min(_totalScenarios, 5000);
            int[] indexVarList = new int[_variableList.Count];
            
            HypothesisList hypList;

            if (_variableList.Count == 0 || _hypothesisList.Count == 0 )
                return;

            int nbCombination = 0;
            // Stops when the list reaches its target or when every counted combination has been
            // visited, whichever comes first.
            while (_nbBlocScenario < _nbScenario + _nbScenarioExcluded && nbCombination < _totalScenarios)
            {
                if (nbCombination++ == 0)
                    InitIndexVarList(indexVarList);
                else
                    indexVarList = GetIndexVarList(indexVarList);

                indexVar = 0;
                hypList = new HypothesisList();
                
                foreach (Variable var in _variableList)
                {
                    // indexVarList holds one hypothesis position per variable, in variable order.
                    hypList.Add(var.HypothesisList[indexVarList[indexVar]]);
                    indexVar++;
                }

                
                
                // Combinations matching a preference are skipped because
                // BuildAllPrefferedScenarios has already added them, and kept ones because they
                // head the list.
                if (!ContainsExclusion(hypList) && !ContainsPreference(hypList) && !ContainsKept(hypList))
                {
                    _scenarioList.Add(new Scenario(hypList));
                }

                _nbBlocScenario = _scenarioList.Count;
            }
            InitViewScenarioList();

            #endregion
        }

        /// <summary>
        /// Counts the kept scenarios that BuildScenarios flagged as excluded.
        /// </summary>
        private int GetNbScenarioExcluded(ScenarioList keptList)
        {
            int nbScenarioExcluded = 0;
            foreach(Scenario s in keptList)
            {
                if(s.IsExcluded)
                    nbScenarioExcluded++;
            }
            return nbScenarioExcluded;
        }

        /// <summary>
        /// Enumerates every combination of the given variables in odometer order, drops those
        /// matching an exclusion, and stops after 5000 accepted scenarios or after every
        /// combination has been visited.
        /// </summary>
        public ScenarioList BuildScenarios(VariableList variableList)
        {
            int indexVar = 0;
            int _nbBlocScenario = 0;
            int _nbScenario;
            Scenario _scenario;
            
            ScenarioList scenarioList = new ScenarioList();
            
            int nbScenario = GetTotalScenarios(variableList);
            _nbScenario = Math.Min(nbScenario, 5000);
            int[] indexVarList = new int[variableList.Count];
            
            HypothesisList _hypList;

            // When a preference fixes every variable there is one combination, the empty one,
            // which BuildFullScenarios then fills with the preference.
            if (variableList.Count == 0)
            {
                // a preference fixes every variable: one combination, the empty one
                scenarioList.Add(new Scenario(new HypothesisList()));
                return scenarioList;
            }

            scenarioList.Clear();

            int nbCombination = 0;
            while (_nbBlocScenario < _nbScenario && nbCombination < nbScenario)
            {
                if (nbCombination++ == 0)
                    InitIndexVarList(indexVarList);
                else
                    indexVarList = GetIndexVarList(indexVarList, variableList);

                indexVar = 0;

                _hypList = new HypothesisList();

                foreach (Variable var in variableList)
                {
                    _hypList.Add(var.HypothesisList[indexVarList[indexVar]]);
                    indexVar++;

                }
                _scenario = new Scenario(_hypList);

                if(!ContainsExclusion(_hypList))
                {
                    _scenario = new Scenario(_hypList);
                    scenarioList.Add(_scenario);
                }

                _nbBlocScenario = scenarioList.Count;
            }

            return scenarioList;
        }

        /// <summary>
        /// Advances indexVarList like an odometer, with the last variable changing fastest. With
        /// hypothesis counts [2, 3], [0, 2] becomes [1, 0]; from the last state, [1, 2], every
        /// position rolls back to [0, 0]. The callers stop after counting all combinations, so that
        /// wrap is never used.
        /// </summary>
        private int[] GetIndexVarList(int[] oldIndexVarList)
        {
            int[] newIndexVarList = new int[oldIndexVarList.Length];
            // Works on a clone, so the array the caller passed in stays unchanged.
            newIndexVarList = (int[])oldIndexVarList.Clone();

            if (oldIndexVarList[newIndexVarList.Length - 1] < _variableList[newIndexVarList.Length - 1].HypothesisList.Count - 1)
                newIndexVarList[newIndexVarList.Length - 1] = oldIndexVarList[newIndexVarList.Length - 1] + 1;
            else
            {
                for (int i = newIndexVarList.Length - 1; i >= 0; i--)
                {
                    // Trailing positions that are at their last hypothesis are reset to 0 until an
                    // earlier position can be increased.
                    if (oldIndexVarList[i] == _variableList[i].HypothesisList.Count - 1)
                    {
                        newIndexVarList[i] = 0;
                        if (i != 0 && oldIndexVarList[i - 1] < _variableList[i - 1].HypothesisList.Count - 1)
                        {
                            newIndexVarList[i - 1] = oldIndexVarList[i - 1] + 1;
                            return newIndexVarList;
                        }
                    }
                }
            }
            return newIndexVarList;
        }

        /// <summary>
        /// Same odometer step as the overload above, but counted against the given variable list
        /// instead of _variableList.
        /// </summary>
        private int[] GetIndexVarList(int[] oldIndexVarList, VariableList variableList)
        {
            int[] newIndexVarList = new int[oldIndexVarList.Length];
            newIndexVarList = (int[])oldIndexVarList.Clone();

            if (oldIndexVarList[newIndexVarList.Length - 1] < variableList[newIndexVarList.Length - 1].HypothesisList.Count - 1)

                newIndexVarList[newIndexVarList.Length - 1] = oldIndexVarList[newIndexVarList.Length - 1] + 1;
            else
            {
                for (int i = newIndexVarList.Length - 1; i >= 0; i--)
                {
                    if (oldIndexVarList[i] == variableList[i].HypothesisList.Count - 1)
                    {
                        newIndexVarList[i] = 0;
                        if (i != 0 && oldIndexVarList[i - 1] < variableList[i - 1].HypothesisList.Count - 1)
                        {
                            newIndexVarList[i - 1] = oldIndexVarList[i - 1] + 1;
                            return newIndexVarList;
                        }
                    }
                }
            }
            return newIndexVarList;
        }

        /// <summary>
        /// The first combination uses hypothesis 0 of every variable.
        /// </summary>
        private void InitIndexVarList(int[] indexVarList)
        {
            for(int i = 0; i<indexVarList.Length; i++)
                indexVarList[i] = 0;
        }

        /// <summary>
        /// Multiplies the hypothesis counts of all variables in a double so it cannot overflow,
        /// then caps the result at 100000. Variables with a null or empty list are left out of the
        /// product, and the result is 0 if there are no variables or no hypotheses. Three variables
        /// with 4, 5 and 6 hypotheses give 120; ten with 10 each give 1e10, capped to 100000.
        /// </summary>
        private int GetTotalScenarios()
        {
            double _totalNb;
            if(_variableList.Count != 0 && _hypothesisList.Count != 0)
            {
                _totalNb = 1;
                foreach(Variable var in _variableList)
                {
                    if(var.HypothesisList != null && var.HypothesisList.Count != 0)
                        _totalNb *= var.HypothesisList.Count;
                }
            } else 
                _totalNb = 0;
            
            return Convert.ToInt32(Math.Min(100000, _totalNb));
        }


        /// <summary>
        /// Unlike the overload above, an empty variable makes the product 0 here; the cap is
        /// int.MaxValue, so that Convert.ToInt32 cannot overflow.
        /// </summary>
        private int GetTotalScenarios(VariableList variableList)
        {
            double total;
            if (variableList.Count != 0)
            {
                total = 1;
                foreach (Variable var in variableList)
                {
                    total *= var.HypothesisList.Count;
                }
            }
            else
                total = 0;

            return Convert.ToInt32(Math.Min(int.MaxValue, total));
        }
        
        // update
        public void UpdateData(IList lst)
        {
            IEnumerator enumerator = lst.GetEnumerator();
            while (enumerator.MoveNext())
                UpdateData((Type)enumerator.Current);            
        }

        /// <summary>
        /// Types without a registered observer are skipped without error.
        /// </summary>
        public void UpdateData(Type type)
        {
            IObserver obj = (IObserver) _dependancyMap[type.ToString()];
            if( obj != null)
                obj.UpdateData();
        }

        public void UpdateAll()
        {
            UpdateData(_updateAllList);
        }

        /// <summary>
        /// The visible flag is passed on to LoadTemplate along with the project's template path.
        /// </summary>
        public DocumentEditor CreateWordDocument(bool visible)
        {
            DocumentEditor document = new DocumentEditor();
            document.LoadTemplate(_template, visible);
            return document;
        }

        /// <summary>
        /// Scans only the view list, so kept flags on scenarios beyond the first 50 are not
        /// returned.
        /// </summary>
        public ScenarioList GetKeptList()
        {
            ScenarioList keptList = new ScenarioList();
            foreach(Scenario s in _viewScenarioList)
            {
                if (s.IsKept)
                    keptList.Add(s);
            }
            return keptList;
        }

        // property
        public bool PropertyAdvanced(GraphAdaptator adaptator)
        {
            GraphAdaptatorListAdvanced adaptatorAdvanced = (GraphAdaptatorListAdvanced) adaptator;
            DialogChooseItems dialog = new DialogChooseItems(adaptatorAdvanced.VisibleColumns, adaptatorAdvanced.ColumnList, new DialogChooseItems.Property(PropertyFontSelection), adaptatorAdvanced);
            dialog.CheckBoxSelectAll.Checked = true;

            if( dialog.ShowDialog() == DialogResult.OK)
                return true;                        
            return false;            
        }

        /// <summary>
        /// A cancelled font dialog leaves the adaptator's font unchanged and returns false.
        /// </summary>
        public bool PropertyFontSelection(GraphAdaptator adaptator)
        {
            Font font = FontSelection(adaptator.Font);
            if (font == null)
                return false;
            adaptator.Font = font;
            return true;
        }

        /// <summary>
        /// The adaptator is refreshed only when the dialog closes with OK.
        /// </summary>
        public void PropertyConfiguration(GraphAdaptator adaptator)
        {
            DialogConfiguration dialog = new DialogConfiguration(this, adaptator);
            if( dialog.ShowDialog() == DialogResult.OK)
                adaptator.UpdateData();            
        }

        /// <summary>
        /// Returns null when the user cancels; otherwise it returns the chosen font, limited to
        /// existing, non-vertical, non-vector fonts.
        /// </summary>
        public Font FontSelection(Font font)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.FontMustExist = true;
            fontDialog.AllowVerticalFonts = false;
            fontDialog.AllowVectorFonts = false;
            fontDialog.Font = font;

            if (fontDialog.ShowDialog() != DialogResult.OK)
                return null;            
            return fontDialog.Font;
        }

        /// <summary>
        /// Keyed by type name, which is the key UpdateData looks up.
        /// </summary>
        public void ObservedObjectAdd(Type type, IObserver o)
        {
            _dependancyMap[type.ToString()] = o;
        }

        public void ObservedObjectRemove(Type type)
        {
            if(_dependancyMap.ContainsKey(type.ToString()))
                _dependancyMap.Remove(type.ToString());
        }
    
        /// <summary>
        /// Matches the exact runtime type only, so a subclass does not match; returns null if
        /// nothing matches.
        /// </summary>
        public GraphAdaptator GraphAdaptatorGetByType(Type adaptatorType)
        {
            foreach(GraphAdaptator g in _graphAdaptatorList)
                if(g.GetType() == adaptatorType)
                    return g;
            return null;
        }

        // window
        public Form WndOpen(WndType type, object[] arg)
        {

            string typeName = "Morphol." + type.ToString();

            // if wnd exists, activate it;
            Form wnd = (Form) _wndMap[typeName];
            if(wnd == null)
            {
                // create a new form
                wnd = (Form) Activator.CreateInstance( Type.GetType(typeName), arg);
                // add to list
                _wndMap.Add(typeName, wnd);
                // create as MDI form
                wnd.MdiParent = _parentForm;
                // activate
                wnd.Show();
                
                return wnd;
            }
            // activate wnd
            wnd.Focus();
            return wnd; 
        }

        /// <summary>
        /// Only forgets the window, so that the next WndOpen creates a new one; the key must be the
        /// full "Morphol." name that WndOpen used.
        /// </summary>
        public void WndClose(string type)
        {
            Form wnd = (Form) _wndMap[type];
            if(wnd != null)
                _wndMap.Remove(type);
        }

        
        /// <summary>
        /// Replaces the XMLData singleton's document with a new one, so whatever document was
        /// loaded before is dropped.
        /// </summary>
        public bool SaveFile(string fileName)
        {
            try
            {
                XMLData.Instance.XMLDocument  = new XmlDocument();
                //root
                XmlNode rootNode = XMLData.Instance.MarkupCreate("morphol");
                // The declaration is appended before the root element because an XML declaration
                // has to come first in the document.
                XMLData.Instance.XMLDocument.AppendChild(XMLData.Instance.XMLDocument.CreateXmlDeclaration("1.0", Encoding.Default.BodyName, null));

                //name
                XMLData.Instance.XmlNodeAppend(rootNode, "name", _name);
                // Written as "True" or "False", which is the form LoadFile compares against.
                XMLData.Instance.XmlNodeAppend(rootNode, "useOther", _useOther.ToString());
                
                //domains
                rootNode.AppendChild(_domainList.ToXML());
                
                //variables
                rootNode.AppendChild(_variableList.ToXML());
                
                //hypotheses                
               
                rootNode.AppendChild(AdaptHypothesisListForRecord().ToXML());
                
                //exclusions
                rootNode.AppendChild(SaveList(_exclusionList, "exclusions", "exclusion"));
                
                //preferences
                rootNode.AppendChild(SaveList(_preferenceList, "preferences", "preference"));
                
                //selections
                rootNode.AppendChild(SaveList(_selectionList, "selections", "selection"));

                //kept
                rootNode.AppendChild(SaveList(_keptList, "kept", "keep"));
                
                //user data
                XmlNode userData = XMLData.Instance.MarkupCreate("userData");            
                // The user list and the abstract go into a separate userData element.
                userData.AppendChild(_userList.ToXML());
                XMLData.Instance.XmlNodeAppend(userData, "abstract", _abstract);
                rootNode.AppendChild(userData);

                // save all file
                XMLData.Instance.XMLDocument.AppendChild(rootNode);
                
                XMLData.Instance.XMLDocument.Save(fileName);
                // The flag is cleared only on success; on failure the message is shown, false is
                // returned and the project stays marked as changed.
                _hasChanged = false;
                return true;
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
    
        }

        public void LoadFile(string fileName)
        {
            // With XmlResolver set to null, external resources referenced by the file are not
            // fetched while it loads.
            XmlDocument doc = new XmlDataDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            XMLData.Instance.XMLDocument = doc;
            
            // name
            _name       = doc.GetElementsByTagName("name")[0].InnerText;
            _useOther   = doc.GetElementsByTagName("useOther")[0].InnerText == "True";

            //domains
            _domainList.FromXML(doc.GetElementsByTagName("domains"));

            // variables
            _variableList.FromXML(doc.GetElementsByTagName("variables"));

            // hypotheses
            _hypothesisList.FromXML(doc.GetElementsByTagName("hypotheses"));
            
            // The hypotheses are loaded before this step because AdaptHypothesisList reads each
            // variable's HypothesisList and Probability values.
            if (_useOther)
            {
                _hypothesisList.ComputeGraph(_variableList);
                _hypothesisList = AdaptHypothesisList(); 
            }

            // userList
            _userList.FromXML(doc.GetElementsByTagName("userList"));
            // The abstract is optional; a file without one keeps the current value.
            XmlNodeList abstractNodeList = doc.GetElementsByTagName("abstract");
                       
            if (abstractNodeList != null && abstractNodeList.Count != 0) 
                _abstract = abstractNodeList[0].InnerText;
            
            // Runs again so that the added "Other" hypotheses are included before the variables
            // are linked to their domains.
            _hypothesisList.ComputeGraph(_variableList);
            _variableList.ComputeGraph(_domainList);

            //exclusions
            LoadList(doc.GetElementsByTagName("exclusions"), "exclusion", _exclusionList);
            LoadList(doc.GetElementsByTagName("preferences"), "preference", _preferenceList);
            LoadList(doc.GetElementsByTagName("selections"), "selection", _selectionList);
            LoadList(doc.GetElementsByTagName("kept"), "keep", _keptList);

            // Builds the scenarios and sets the view list, which also rebuilds the matrices.
            BuildScenarios();

            FileName = fileName;
        }

        /// <summary>
        /// Drops the generated "Other" hypotheses, since LoadFile adds them again when useOther is
        /// on.
        /// </summary>
        private HypothesisList AdaptHypothesisListForRecord()
        {
            HypothesisList hypList = new HypothesisList();
            for (int i = 0; i < _hypothesisList.Count; i++)
                if (!_hypothesisList[i].IsOther)
                    hypList.Add(_hypothesisList[i]);
            return hypList;
        }

        /// <summary>
        /// Returns a new list: the current hypotheses plus one "Other" hypothesis per variable,
        /// whose probability is whatever the variable's own hypotheses leave. With 0.5 and 0.3 the
        /// rest is 0.2; a rest at or below 0.0001, or not below 1, becomes 0. This list is not
        /// stored, so the caller has to assign it.
        /// </summary>
        public HypothesisList AdaptHypothesisList()
        {
            HypothesisList tmpHypList = new HypothesisList();
            tmpHypList.Add(_hypothesisList);
            Hypothesis h;
            foreach (Variable v in _variableList)
            {
                // "Other" is not saved: its probability is what the others leave
                float rest = 1;
                foreach (Hypothesis other in v.HypothesisList)
                    rest -= other.Probability;
                h = new Hypothesis(XmlLabelHandler.GetMsg("Other.ShortLabel") + " (" + v.ShortLabel + ")",
                            XmlLabelHandler.GetMsg("Other.LongLabel") + " (" + v.LongLabel + ")", "", rest > 0.0001f && rest < 1 ? rest : 0, v);
                // IndexVar is the variable's hypothesis count at this point minus one.
                h.IndexVar = v.HypothesisList.Count - 1;
                h.IsOther = true;

                tmpHypList.Add(h);
            }
            return tmpHypList;
        }

        /// <summary>
        /// Iterates over a clone, so removing items from _hypothesisList does not disturb the
        /// enumeration.
        /// </summary>
        public void RemoveOtherFromHypothesisList()
        {
            HypothesisList tmpHypList = new HypothesisList();
            tmpHypList = (HypothesisList)_hypothesisList.Clone();

            foreach (Hypothesis h in tmpHypList)
            {
                if (h.IsOther)
                {
                    _hypothesisList.RemoveHypothesis(h);
                }
            }
        }

        /// <summary>
        /// Removes by each "Other" hypothesis's IndexVar position, so that value must match where
        /// the hypothesis sits in the variable's list.
        /// </summary>
        public void RemoveOtherFromVarList()
        {
            HypothesisList tmpHypList = new HypothesisList();

            foreach (Variable v in _variableList)
            {
                tmpHypList = (HypothesisList)v.HypothesisList.Clone();

                foreach (Hypothesis h in tmpHypList)
                {
                    if (h.IsOther)
                    {
                        v.HypothesisList.RemoveAt(h.IndexVar);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts every hypothesis, including the "Other" ones, down by one position.
        /// </summary>
        public void UpdateIndexVar()
        {
            foreach(Hypothesis h in _hypothesisList)
            {
                h.IndexVar -= 1;
            }
        }
        
        /// <summary>
        /// Sizes the proximity matrix to the view list and then refreshes all registered observers.
        /// </summary>
        private void ComputeMatrices()
        {
            MatrixP = new MatrixProximities(this, ViewScenarioList.Count);
            UpdateAll();
        }

        /// <summary>
        /// Only the first 50 scenarios are shown; assigning through the property also recomputes
        /// the matrices.
        /// </summary>
        private void InitViewScenarioList()
        {
            if (_scenarioList == null)
                return;
            
            ScenarioList newList = new ScenarioList();
            for (int i = 0; i < Math.Min(_scenarioList.Count, 50); i++)
                newList.Add(_scenarioList[i]);

            ViewScenarioList = newList;
        }

        /// <summary>
        /// Loads nothing unless there is exactly one container element; scenarios that end up with
        /// no hypotheses are skipped.
        /// </summary>
        private void LoadList(XmlNodeList node, string childName, ScenarioList listToUpdate)
        {
            if(node == null || node.Count != 1) 
                return;

            XmlNodeList scenarios = node[0].ChildNodes;
                        
            foreach(XmlNode n in scenarios)
            {
                HypothesisList hypothesisList;
                if(n.Name == childName)
                {
                    hypothesisList = new HypothesisList();
                    foreach(XmlNode m in n.ChildNodes)
                    {
                        if( m.Name == "hypothesis")
                            hypothesisList.Add(_hypothesisList.Get(_hypothesisList.GetByShortLabel(m.InnerText)));
                    }
                    if (hypothesisList.Count != 0)
                        listToUpdate.Add(new Scenario(hypothesisList));
                }
            } 
        }

        /// <summary>
        /// Stores each hypothesis by short label only, so short labels must be unique for LoadList
        /// to restore the same scenario.
        /// </summary>
        private XmlNode SaveList(ScenarioList scenarioList, string rootName, string childName)
        {
            XmlNode xmlChild, xmlHypo;

            XmlNode xmlRet = XMLData.Instance.MarkupCreate(rootName);
            foreach(Scenario scenario in scenarioList)
            {
                xmlChild = XMLData.Instance.MarkupCreate(childName);
                foreach(Hypothesis h in scenario.HypothesisList)
                {
                    xmlHypo = XMLData.Instance.MarkupCreate("hypothesis");
                    xmlHypo.InnerText = h.ShortLabel;
                    xmlChild.AppendChild(xmlHypo);
                }
                // Empty scenarios are left out, matching LoadList, which skips them as well.
                if (xmlChild.ChildNodes.Count != 0)
                    xmlRet.AppendChild(xmlChild);
            }
            return xmlRet;
        }

        /// <summary>
        /// Creates one adaptator of each kind, each bound to this project.
        /// </summary>
        private void GraphAdaptatorsRegister()
        {
            _graphAdaptatorList.Add(new GraphAdaptatorUserList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorVariableList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorDomainList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorPreferenceList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorExclusionList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorNbScenarios(this));
            _graphAdaptatorList.Add(new GraphAdaptatorScenarioSelection(this));
			_graphAdaptatorList.Add(new GraphAdaptatorScenarioAnalysis(this));            
            _graphAdaptatorList.Add(new GraphAdaptatorScenariosGDI(this));
            _graphAdaptatorList.Add(new GraphAdaptatorScenariosGDIArray(this));
            _graphAdaptatorList.Add(new GraphAdaptatorScenariosGDIList(this));
            _graphAdaptatorList.Add(new GraphAdaptatorDataGridIndicators(this));
            _graphAdaptatorList.Add(new GraphAdaptatorDataGridProximities(this));
            _graphAdaptatorList.Add(new GraphAdaptatorTabHypothesis(this));
            _graphAdaptatorList.Add(new GraphAdaptatorGraphProximities(this));
            _graphAdaptatorList.Add(new GraphAdaptatorPlanProximities(this));
        }

        /// <summary>
        /// True if every hypothesis of some kept scenario appears in the given list.
        /// </summary>
        private bool ContainsKept(HypothesisList hypothesisList)
        {
            if(_keptList.Count != 0)
            {
                for(int i=0; i<_keptList.Count; i++)
                {
                    if(IsInHypothesisList(hypothesisList, _keptList[i]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if the given list contains every hypothesis of any one exclusion, which is how a
        /// candidate gets excluded.
        /// </summary>
        private bool ContainsExclusion(HypothesisList hypothesisList)
        {
            if(_exclusionList.Count != 0)
            {
				for(int i=0; i<_exclusionList.Count; i++)
                {
					if(IsInHypothesisList(hypothesisList, _exclusionList[i]))
                        return true;
                }
            }
            return false;
        }

        private bool ContainsPreference(HypothesisList hypothesisList)
        {
            if(_preferenceList.Count != 0)
            {
                for(int i=0; i<_preferenceList.Count; i++)
                {
                    if(IsInHypothesisList(hypothesisList, _preferenceList[i]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same subset test, but only against the earlier preferences passed in; null or empty
        /// means no match.
        /// </summary>
        private bool ContainsOldPreferences(HypothesisList hypothesisList, ScenarioList preferenceList)
        {
            if (preferenceList != null && preferenceList.Count != 0)
            {
                for (int i = 0; i < preferenceList.Count; i++)
                {
                    if (IsInHypothesisList(hypothesisList, preferenceList[i]))
                        return true;
                }
            }
            return false;

        }

        private bool ContainsPreference(HypothesisList hypothesisList, Scenario preference)
        {
            if(IsInHypothesisList(hypothesisList, preference))
                return true;
            return false;
        }

        /// <summary>
        /// Counts the scenario's hypotheses whose short label is found in the list (the string
        /// indexer returns -1 when it is not) and reports true only if all are found. Scenario [a1,
        /// b2] matches [a1, b2, c3] but not [a1, b1, c3]; a scenario with no hypotheses matches any
        /// list.
        /// </summary>
        public bool IsInHypothesisList(HypothesisList hypothesisList, Scenario scenario)
        {
            int hypothesisFound = 0;
            foreach (Hypothesis hypo in scenario.HypothesisList)
            {
                if (hypothesisList[hypo.ShortLabel] != -1)
                    hypothesisFound++;
            }
            if (hypothesisFound != scenario.HypothesisList.Count)
                return false;

            return true;
        }
        #region accessors

        public bool LoadFailed
        {
            get { return !_isValidXML; }
        }

        /// <summary>
        /// Setting the file name also marks the project as changed.
        /// </summary>
        public string FileName
        {
            get
            {
                return _currentFilename;
            }
            set
            {
                _currentFilename = value;
                _hasChanged = true;
            }
        }
        
        /// <summary>
        /// The setter also passes the name to the parent form.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                ((Morphol)_parentForm).ProjectName = value;
                _hasChanged = true;
            }
        }

        public string Abstract
        {
            get
            {
                return _abstract;
            }
            set
            {
                _abstract = value;
                _hasChanged = true;
            }
        }

        public UserList UserList
        {
            get { return _userList; }
            set { _userList = value; }
        }

        public VariableList VariableList
        {
            get
            {
                return _variableList;
            }
            set
            {
                _variableList = value;
            }
        }

        public DomainList DomainList
        {
            get { return _domainList; }
            set { _domainList = value; }
        }

        /// <summary>
        /// Assigning a list also resets the view list and therefore recomputes the matrices.
        /// </summary>
        public ScenarioList ScenarioList
        {
            get { return _scenarioList; }
            set 
            { 
                _scenarioList = value; 
                InitViewScenarioList();
            }
        }

        public HypothesisList HypothesisList
        {
            get { return _hypothesisList; }
            set { _hypothesisList = value; }
        }

        /// <summary>
        /// Every assignment rebuilds the proximity matrix and refreshes all observers.
        /// </summary>
        public ScenarioList ViewScenarioList
        {
            get { return _viewScenarioList; }
            set 
            { 
                _viewScenarioList = value; 
                ComputeMatrices();
            }
        }

        /// <summary>
        /// Static, so it reports the flag shared by all projects.
        /// </summary>
        public static bool HasChanged
        {
            get { return _hasChanged; }
            set { _hasChanged = value; }
        }

        /// <summary>
        /// Public write access lets callers override the value computed by BuildScenarios.
        /// </summary>
        public int TotalScenarios
        {
            get { return _totalScenarios; }
            set{ _totalScenarios = value; }
        }

        public Form ParentForm
        {
            get { return _parentForm; }
        }

        public string StartupPath
        {
            get { return _startupPath; }
            set { _startupPath = value; }
        }

        public string Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public MatrixProximities MatrixP
        {
            get { return _matrixProximities; }
            set { _matrixProximities = value; }
        }

        /// <summary>
        /// Nothing in this class assigns this matrix; it holds whatever a caller sets.
        /// </summary>
        public MatrixIndicators MatrixI
        {
            get { return _matrixIndicators; }
            set { _matrixIndicators = value; }
        }

        public ScenarioList ExclusionList
        {
            get { return _exclusionList; }
            set { _exclusionList = value; }
        }

        public ScenarioList PreferenceList
        {
            get { return _preferenceList; }
            set { _preferenceList = value; }
        }

        public ScenarioList KeptList
        {
            get { return _keptList; }
            set { _keptList = value; }
        }
        
        /// <summary>
        /// Changing this takes effect only on the next LoadFile, which is where "Other" hypotheses
        /// are added.
        /// </summary>
        public bool UseOther
        {
            get { return _useOther; }
            set { _useOther = value; }
        }

        /// <summary>
        /// Reads the parent form's current font on every access.
        /// </summary>
        public Font DefaultFont
        {
            get{return _parentForm.Font;}
        }

        #endregion
    }
}
