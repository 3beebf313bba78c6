/*
 * Edits or creates one domain of a project in a dialog built on DialogElement. The editing
 * constructor hands the existing domain to the base, while the creating one passes none and hides
 * the Word export and print buttons. ApplyChanges then either updates the held domain or adds a
 * new one, and in both cases rebuilds the project's scenarios.
 */
using Morphol;
using Morphol.Elements;
using Morphol.GraphAdaptators;
using System.ComponentModel;

namespace Morphol.Dialogs
{
    public class DialogDomain : DialogElement
    {
        private Container components = null;

        /// <summary>
        /// Unlike the other constructors, this one calls InitializeComponent itself and also sets
        /// the help keyword.
        /// </summary>
        protected DialogDomain()
        {
            this.InitializeComponent();
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.Add"));
        }

        public DialogDomain(Project project)
            : base(project, XmlLabelHandler.GetMsg("Domain"))
        {
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.Add"));
            this.buttonExportWord.Visible = false;
            this.buttonPrint.Visible = false;
        }

        public DialogDomain(Project project, Domain domain) : 
            base(project, XmlLabelHandler.GetMsg("Domain"), domain)
        {
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.Add"));
        }

        protected override void CommonTasks()
        {
            this.InitializeComponent();
            this.labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
            this.labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel");
            // Adds the domain list and scenario array adaptor types to the base's _dependance
            // list.
            this._dependance.Add(typeof(GraphAdaptatorDomainList));
            this._dependance.Add(typeof(GraphAdaptatorScenariosGDIArray));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        protected override bool ApplyChanges()
        {
            // A non-null _element means the dialog was opened on an existing domain, so its three
            // fields are overwritten in place and no new domain is added.
            if (this._element != null)
            {
                Domain domain = (Domain)this._element;
                domain.ShortLabel = this.textBoxShortLabel.Text;
                domain.LongLabel = this.textBoxLongLabel.Text;
                domain.Description = this.textBoxDescription.Text;
            }
            else
            {
                this._project.DomainList.Add(
                    new Domain(this.textBoxShortLabel.Text, 
                               this.textBoxLongLabel.Text,
                               this.textBoxDescription.Text));
            }

            // This runs after both branches, so every change to the domains is followed by a
            // scenario rebuild. The method never reports failure.
            this._project.BuildScenarios();
            return true;
        }


        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.textBoxDescription.Name = "textBoxDescription";
            this.groupBoxName.Name = "groupBoxName";
            this.textBoxLongLabel.Name = "textBoxLongLabel";
            this.textBoxShortLabel.Name = "textBoxShortLabel";
            this.buttonExportWord.Name = "buttonExportWord";
            this.buttonCancel.Name = "buttonCancel";
            this.buttonOK.Name = "buttonOK";
            this.buttonPrint.Name = "buttonPrint";
            this.labelCopyright.Name = "labelCopyright";

            // 
            // DialogDomain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 261);
            this.Name = "DialogDomain";
        }
        #endregion
    }
}
