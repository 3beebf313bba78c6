using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace ProbabilityBar {
    /// <summary>
    /// Le contôle "ProbabilityBar" permet à l'utilisateur d'initialiser des probabilités par
    /// entrainement. On peut en créer des destinées à contenir n éléments ou s'utiliser soi-mmême
    /// comme barre de probabilité contenant les chances que l'on n'ait plus besoin d'entrainement 
    /// (jusqu'à un certain erreur) avant qu'il ne reconnaisse directement. La commande contient au
    /// minimum une barre puis peut être partagée en plusieurs sous-barres qui à la fin prendront une
    /// certaine probabilité.
    /// La largeur du contrôle peut soit être fixée en mode design, soit variable. La largeur minimale
    /// de chaque bouton est de 5 pixels, si ce minimum est dépassé la propriété est incrémntée 
    /// pour respecter ce minimum. 
    /// Pour modifier le minimum de 5 il vous suffit de remplacer cette valeur dans la méthode
    /// "CalcButtonWidth" de "ProbabilityButton" en cherchant le mot "OFFSET", pour le moment il est limité à 5.
    /// </summary>
    public class ProbabilityBar : System.Windows.Forms.UserControl {
        #region "DÉCLARATIONS VARIABLES MEMBRES"
        /// <summary>
        /// This pairs a bar's probability and labels with the Button shown for it. Its width is
        /// _minWidth plus the probability times the width left over.
        /// </summary>
        protected class ProbabilityButton {
            /// <summary>
            /// Probabilité que le bouton représente (100% = la somme des probabilités de chaque bouton)
            /// </summary>
            private float _probability;
            /// <summary>
            /// Texte affiché par le ToolTip lorsque la souris passe au dessus de l'élément
            /// </summary>
            private string _toolTip;
            /// <summary>
            /// Texte affiché par le bouton
            /// </summary>
            private string _text;
            /// <summary>
            /// Bouton contenant les informations
            /// </summary>
            private Button _button;
            /// <summary>
            /// Contrôle parent
            /// </summary>
            private ProbabilityBar _parent;
            public ProbabilityButton(ProbabilityBar parent, string text, string toolTip, float probability) {
                _parent = parent;
                this._text = text;
                _toolTip = toolTip;
                this._probability = probability;

                _button = new Button();

                //Définition des propriétés du bouton
                _button.Anchor = AnchorStyles.None;
                _button.Left = 0;
                _button.Top = 0;
                // containerPanel must already exist, so bars can only be built after
                // InitializeComponent.
                _button.Height = parent.containerPanel.ClientSize.Height;

                //Définition des evènements pour le bouton
                _button.SizeChanged += new EventHandler(this.ButtonSizeChanged);
                _button.MouseMove += new MouseEventHandler(this.ButtonMouseMove);
            }
            /// <summary>
            /// Calcul la largeur que le bouton devrait avoir
            /// </summary>
            /// <param name="totalWidth">Somme des largeurs des boutons</param>
            /// <returns>Erreur due à la mise en pixel</returns>
            public float CalcButtonWidth(float totalWidth) {
                //Calcul la largeur du bouton
                //5 = OFFSET = Minimum de pixels dédiés à la partie noire
                float width = (this._probability * totalWidth) + _minWidth; 
                // The cast truncates, and the lost fraction of a pixel is returned. Example:
                // probability 0.3 and totalWidth 279 give 83.7 + 5 = 88.7, so the width is 88 and
                // 0.7 is returned.
                _button.Width = (int) width;
                return width - _button.Width;
            }
            /// <summary>
            /// Adapte le texte du bouton et le contenu du ToolTip
            /// </summary>
            public void AdaptButton() {
                //Calcul le pourcentage
                double percentage = Math.Round(this._probability * 100);
                // The percentage is a whole number: 0.333 shows as "33%".
                string strTmp = percentage.ToString() + "%";
                //Modification du texte du bouton 
                _button.Text = this._text + " p=" + strTmp;
                //Modification de l'info bulle du bouton
                _parent.toolTip.SetToolTip(_button, _toolTip + "\nP = " + strTmp);
            }
            /// <summary>
            /// Recalcule la probabilité du bouton d'après sa nouvelle largeur
            /// </summary>
            private void ButtonSizeChanged(Object sender, EventArgs e) {
                if (_parent._canAddButton) return;
                // _canAddButton stays true until Load ends and again during Resize, so widths set
                // by the control itself do not rewrite probabilities. Example: width 104 and
                // TotalWidth 279 give (104 - 5) / 279 = 0.355.
                _probability = (_button.Width - _minWidth) / _parent.TotalWidth;
                AdaptButton();
            }
            /// <summary>
            /// Transmet le mouvement de la souris au contrôle parent
            /// </summary>
            private void ButtonMouseMove(Object sender, MouseEventArgs e) {
                // Buttons cover the panel, so their mouse moves are passed on in panel
                // coordinates, offset by the button's position, to keep a drag going while the
                // pointer is over a button.
                _parent.containerPanel_MouseMove(
                //Propage l'événement
                    sender,
                    new MouseEventArgs(e.Button, e.Clicks,
                        e.X + _button.Left, e.Y + _button.Top, e.Delta)
                );
            }
            // Accesseurs
            /// <summary>
            /// Probabilité du contrôle
            /// </summary>
            /// <remarks>
            /// [En cours][0.0 à 1.0]
            /// </remarks>
            public float Probability {
              get { return _probability; }
              set { _probability = value; }
            }
            /// <summary>
            /// Contrôle que représente la probabilité
            /// </summary>
            public Button Button {
                get { return _button; }
            }
            /// <summary>
            /// Texte du bouton sans probabilité
            /// </summary>
            public string Text {
                get { return _text; }
            }
        }
        private const int _splitterWidth = 3; //Largeur des splitters
        /// <summary>
        /// This is also the floor used by the drag code in containerPanel_MouseMove.
        /// </summary>
        private const int _minWidth      = 5; //Largeur minimale des barres
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ArrayList contenant les barres ("ProbabilityButton")
        /// </summary>
        private ArrayList _buttonList = new ArrayList();
        /// <summary>
        /// ArrayList contenant la liste des spliters
        /// </summary>
        private ArrayList _splitterList = new ArrayList();
        /// <summary>
        /// Index du splitter sélectionné
        /// </summary>
        private int _selectedSplitter = -1;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Position horizontale de l'ancienne souris.
        /// </summary>
        private int _mouseX;
        /// <summary>
        /// Permet de savoir le nombre de pixel que contient l'erreur de calcul
        /// due à la largeur des pixels.
        /// </summary>
        private float _error;
        /// <summary>
        /// Permet de savoir si l'on peut rajouter des éléments dans la commande
        /// </summary>
        private bool _canAddButton = true;

        /// <summary>
        /// Constructeur contenant le résultat de "InitializeComponent()"
        /// </summary>
        public ProbabilityBar() {
            InitializeComponent();
        }
        /// <summary>
        /// Méthode de nettoyage de la mémoire.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Permet de définir les paramétres d'une des barres
        /// </summary>
        /// <param name="elementLabel">Texte de base de la barre</param>
        /// <param name="tooltipText">Texte à afficher avec l'info bulle</param>
        /// <param name="probability">Proba de la barre [0.0-1.0]</param>
        /// <param name="backColor">Couleur de fond</param>
        /// <param name="foreColor">Couleur du texte</param>
        public void ElementAdd(string elementLabel, string tooltipText, float probability,
                               Color backColor, Color foreColor) {
            //Ajoute la barre
            ProbabilityButton PButton= new ProbabilityButton(this, elementLabel, tooltipText, probability);
            PButton.Button.BackColor = backColor;
            PButton.Button.ForeColor = foreColor;
            //Rajoute le bouton dans la noveau conteneur
            containerPanel.Controls.Add(PButton.Button);
            //Ajoute l'élément dans la liste des barres
            _buttonList.Add(PButton);
        }
        /// <summary>
        /// Permet de savoir si le point (x,y) correspond à la position d'un Splitter
        /// </summary>
        /// <returns>index du splitter, -1 en cas d'échec</returns>
        private int GetSplitterIndex(int x, int y) {
            int idx = 0;
            foreach(Rectangle r in _splitterList) {
                if (r.Contains(x, y)) return idx;
                idx++;
            }
            return -1;
        }
        /// <summary>
        /// Méthode appelée qui permet de mettre chacun des boutons à leur place
        /// et place chacun des splitter à leur place.
        /// </summary>
        private void ProbabilityBar_Load(object sender, EventArgs e) {
            //Si aucun bouton alors on ne fait rien
            if (_buttonList.Count == 0) return;

            // Renvoie une benne partie de la somme pour que le total des probas
            // fasse 1 et 100%.
            int posX = 0;
            // Example: a client width of 300 with 3 bars and _error 0 gives 300 - 2*3 - 3*5 = 279
            // pixels to share out by probability.
            float width = TotalWidth;
            float totalProba = 0;
            ProbabilityButton last = (ProbabilityButton) _buttonList[_buttonList.Count - 1];
            for (int i = 0; i < _buttonList.Count - 1; )
                totalProba += ((ProbabilityButton) _buttonList[i++]).Probability;
            // The last bar's own probability is ignored and replaced by whatever the others leave,
            // so the total is 1. It becomes negative when the others sum above 1.
            last.Probability = 1 - totalProba;
            _splitterList.Clear();
            _error = 0;

            //Calcule l'erreur dûe à la mise en pixel
            foreach (ProbabilityButton currentButton in _buttonList)
                _error += currentButton.CalcButtonWidth(width);
            // In the second pass, widths come from a TotalWidth that now deducts the truncation
            // remainders summed in the first pass.
            width = TotalWidth;

            //Positionne les boutons et les splitters dans la fenêtre
            foreach (ProbabilityButton currentButton in _buttonList)
            {
                currentButton.CalcButtonWidth(width); //Calcul la largeur de la barre
                currentButton.AdaptButton(); //Adapte le texte du bouton à la probabilité corrigée
                currentButton.Button.Left = posX; //Position X du bouton
                posX += currentButton.Button.Width; //Position X du splitter
                // A rectangle follows every bar, and the one after the last bar is removed below,
                // so n bars give n - 1 splitters.
                _splitterList.Add(new Rectangle(posX, 0, _splitterWidth, this.ClientSize.Height));
                posX += _splitterWidth;
            }

            // Dernière itération inutile
            _splitterList.RemoveAt(_splitterList.Count-1);

            // From here on, width changes of a button update its probability.
            _canAddButton = false;
        }
        /// <summary>
        /// Méthode appelé qui permet de mettre les éléments à la bonne place lors
        /// de la modification de la fenêtre.
        /// </summary>
        private void ProbabilityBar_Resize(object sender, EventArgs e) {
            //Si aucun bouton alors on ne fait rien
            if (_buttonList.Count == 0) return;
            int posX;
            // This is read before _error is reset, so it still deducts the remainders of the
            // previous layout.
            float width = TotalWidth;
            // This suppresses ButtonSizeChanged while widths are reassigned.
            _canAddButton = true;
            _splitterList.Clear();
            _error = 0;

            containerPanel.SuspendLayout(); //On fait tous les changements en 1 fois

            //Place le premier bouton à la bonne place
            ProbabilityButton curButton = (ProbabilityButton) _buttonList[0];
            _error += curButton.CalcButtonWidth(width);
            curButton.Button.Left = 0;
            curButton.Button.Top = 0;
            curButton.Button.Height = containerPanel.ClientSize.Height;
            posX = curButton.Button.Right + _splitterWidth;

            //Positionne les splitters
            for (int i = 1; i < _buttonList.Count; i++) {
                // The splitter sits at the right edge of the previous bar, taken before curButton
                // moves on.
                _splitterList.Add(new Rectangle(curButton.Button.Right, 0, _splitterWidth, curButton.Button.Height));
                curButton = (ProbabilityButton) _buttonList[i];
                curButton.Button.Left = posX;
                curButton.Button.Top = 0;
                curButton.Button.Height = containerPanel.ClientSize.Height;
                _error += curButton.CalcButtonWidth(width);
                curButton.AdaptButton(); //Adapte le texte du bouton à la probabilité corrigée
                posX = curButton.Button.Right + _splitterWidth;
            }
            containerPanel.ResumeLayout();
            _canAddButton = false;
        }
        /// <summary>
        /// Méthode appelé lorsque la souris est déplacée sur le conteneur
        /// </summary>
        private void containerPanel_MouseMove(object sender, MouseEventArgs e) {
            // A drag needs the left button held and a splitter picked in MouseDown; otherwise only
            // the cursor shape is updated.
            if (e.Button == MouseButtons.Left && _selectedSplitter != -1) {
                //Déplacement horizontal du splitter
                int dX = e.X - _mouseX;
                bool LeftAdd = true, RightAdd = true;
                //Boutons concernés par le mouvement du splitter
                ProbabilityButton cButton1 = (ProbabilityButton) _buttonList[_selectedSplitter];
                ProbabilityButton cButton2 = (ProbabilityButton) _buttonList[_selectedSplitter + 1];
                Button left = cButton1.Button, right = cButton2.Button;
                //Splitter concerné par le mouvement
                Rectangle oldSplitter = (Rectangle) _splitterList[_selectedSplitter];
                float totalProba = cButton1.Probability + cButton2.Probability;

                containerPanel.SuspendLayout(); //On fait les changements en 1 fois
                //Si il ne reste plus de place à gauche
                if (left.Width + dX < _minWidth) LeftAdd = false;
                //Si il n'y a plus de place à droite
                if (right.Width - dX < _minWidth) RightAdd = false;
                //Déplacement possible dans les 2 sens ?
                if (LeftAdd && RightAdd) {
                    left.Width += dX;
                    right.Width -= dX;
                    right.Left += dX;
                //Déplacement impossible à gauche
                } else if (!LeftAdd) {
                    // The left bar shrinks to exactly _minWidth, and the right bar gains what the
                    // left lost. Example: left is 8 wide and dX is -5, so dX becomes 3, the right
                    // bar grows by 3 and the left bar is 5.
                    dX = left.Width - _minWidth;
                    right.Width += dX;
                    right.Left -= dX;
                    left.Width = _minWidth;
                //Déplacement impossible à droite
                } else if (!RightAdd) {
                    // In the mirror case, the right bar shrinks to _minWidth and the left bar
                    // gains the same amount.
                    dX = right.Width - _minWidth;
                    left.Width += dX;
                    right.Left += dX;
                    right.Width = _minWidth;
                //Erreur interne !
                } else {
                    MessageBox.Show("Should never be here !", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                //Recalcul les probabilités pour qu'elle fassent encore 100%
                cButton2.Probability = totalProba - cButton1.Probability;
                //Adapte le texte des boutons
                cButton1.AdaptButton();
                cButton2.AdaptButton();
                //Recalcul la position du splitter
                _splitterList.RemoveAt(_selectedSplitter);
                // Rectangle is a struct, so the copy read from the list is moved and then put back
                // in place of the old entry.
                oldSplitter.X = left.Right;
                _splitterList.Insert(_selectedSplitter, oldSplitter);
                containerPanel.ResumeLayout();
                _mouseX = e.X;
                return;
            //Change l'aspect du curseur
            } else {
                if (GetSplitterIndex(e.X, e.Y) != -1) {
                    Cursor = Cursors.VSplit;
                    return;
                }
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Méthode appelé lorsqu'un bouton de souris est relaché
        /// </summary>
        private void containerPanel_MouseUp(object sender, MouseEventArgs e) {
            //Aucun splitter sélectionné
            if (_selectedSplitter == -1) return;
            // Only a left release ends the drag.
            if (e.Button == MouseButtons.Left) 
                _selectedSplitter = -1; // Désélectionne le splitter
        }
        /// <summary>
        /// Méthode appelé lorsqu'un bouton de souris est enfoncé
        /// </summary>
        private void containerPanel_MouseDown(object sender, MouseEventArgs e) {
            //Si le bouton qui permet le mvt n'est pas le bouton gauche on arrête ici
            if (e.Button != MouseButtons.Left) return;
            // This returns -1 when the press is not on a splitter, which leaves dragging off until
            // the next press.
            _selectedSplitter = GetSplitterIndex(e.X, e.Y);
            _mouseX = e.X;
        }
        // Accesseurs
        /// <summary>
        /// Largeur totale hors bordures des barres disponible pour les barres
        /// </summary>
        /// <remarks>
        /// [/W]
        /// </remarks>
        private float TotalWidth { get { return containerPanel.ClientSize.Width
                                        - ((_buttonList.Count - 1) * _splitterWidth)
                                        - (_buttonList.Count * _minWidth)
                                        - _error;
                                 }
        }
        /// <summary>
        /// Proba de voir la barre n
        /// </summary>
        /// <remarks>
        /// [0.0-1.0]
        /// </remarks>
        public float this[int idx] {
            get {
                try {
                    // The value is rounded to two decimals. An index outside the list shows a
                    // dialog and returns -1.
                    return Convert.ToSingle(Math.Round(((ProbabilityButton) _buttonList[idx]).Probability, 2));
                } catch (ArgumentOutOfRangeException) {
                    MessageBox.Show("L'index d'accés est invalide !", "Erreur",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
            }
        }
        /// <summary>
        /// Proba de voir la barre nommé "shortLabel"
        /// </summary>
        /// <remarks>
        /// [0.0-1.0]
        /// </remarks>
        public float this[string shortLabel] {
            get {
                foreach (ProbabilityButton button in _buttonList)
                    if (button.Text == shortLabel)
                        return Convert.ToSingle(Math.Round(button.Probability, 2));
                // This returns -1 when no bar has the given text. With duplicate texts, the first
                // bar wins.
                return -1;
            }
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.containerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // toolTip 
            //
            this.toolTip.AutomaticDelay = 100;
            //
            // containerPanel
            //
            this.containerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(576, 128);
            this.containerPanel.TabIndex = 0;
            this.containerPanel.MouseUp += new MouseEventHandler(containerPanel_MouseUp);
            this.containerPanel.MouseMove += new MouseEventHandler(containerPanel_MouseMove);
            this.containerPanel.MouseDown += new MouseEventHandler(containerPanel_MouseDown);
            //
            // ProbabilityBar
            //
            BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.containerPanel);
            this.Name = "ProbabilityBar";
            this.Size = new System.Drawing.Size(576, 128);
            this.Resize += new System.EventHandler(this.ProbabilityBar_Resize);
            this.Load += new System.EventHandler(this.ProbabilityBar_Load);
            this.ResumeLayout(false);
        }
    }
}
