/*
 * Dialog for a project user that adds professional and contact fields to the base element form.
 * CommonTasks builds these controls on top of the base layout, fills them from the User being
 * edited, and registers GraphAdaptatorUserList as the type to refresh. When the base OK handler
 * accepts, ApplyChanges either copies every field back into the existing User or adds a new User
 * to the project's UserList. With no user, the Word and print buttons are hidden.
 */
#region Using directives

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Morphol.Elements;
using Morphol.GraphAdaptators;

#endregion

namespace Morphol.Dialogs
{
	/// <summary>
	/// Dialog pour les utilisateurs du projet.
	/// </summary>
	public class DialogUser: DialogElement
	{

		#region Champs de classe graphique
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxContact;
		private System.Windows.Forms.Label labelAdress;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.TextBox textBoxAdress;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.TextBox textBoxMail;
		private System.Windows.Forms.Label labelMail;
		private System.Windows.Forms.TextBox textBoxCompany;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.TextBox textBoxProfession;
		private System.Windows.Forms.Label labelProfession;
		private System.Windows.Forms.TextBox textBoxRole;
		private System.Windows.Forms.Label labelRole;
		private System.Windows.Forms.GroupBox groupBoxWork;
		#endregion

		#region Constructeurs
		/// <summary>
		/// Contructeur par défaut.
		/// </summary>
		private DialogUser()
		{
			InitializeComponent();
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Add"));
		}

		/// <summary>
		/// Contructeur pour affecter un projet comme noyau du dialogue.
		/// </summary>
		/// <param name="project">Le projet</param>
		public DialogUser(Project project) : base (project, XmlLabelHandler.GetMsg("User"))
		{
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Add"));
            // There is no element yet, so these buttons would have nothing to export or print.
            this.buttonExportWord.Visible = false; this.buttonPrint.Visible = false;
		}

		/// <summary>
		/// Constructeur pour affecter un projet et un utilisateur à modifier.
		/// </summary>
		/// <param name="project">Le projet</param>
		/// <param name="user">L'utilisateur</param>
		public DialogUser(Project project, User user)  : base (project, XmlLabelHandler.GetMsg("User"), user)
		{
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Add"));
		}
		#endregion

		#region Méthodes
		protected override void CommonTasks()
		{
			// A null _element (creating a user) gives a null user; an element that is not a User
			// throws InvalidCastException.
			User user		=	(User)_element;

			// This is this class's own layout, applied on top of the base controls, which the base
			// constructor has already created.
			InitializeComponent();

            // Runs after InitializeComponent so the localized strings replace the designer's
            // French defaults.
            this.groupBoxName.Text          = XmlLabelHandler.GetMsg("User");
			this.groupBoxWork.Text			= XmlLabelHandler.GetMsg("User.ProfessionalData");
			this.groupBoxContact.Text		= XmlLabelHandler.GetMsg("User.Contact");
			this.groupBoxDescription.Text	= XmlLabelHandler.GetMsg("User.Description");
			this.labelShortLabel.Text		= XmlLabelHandler.GetMsg("User.ShortLabel") + " :";
			this.labelLongLabel.Text		= XmlLabelHandler.GetMsg("User.LongLabel") + " :";
			this.labelAdress.Text			= XmlLabelHandler.GetMsg("User.Adress") + " :";
			this.labelCompany.Text			= XmlLabelHandler.GetMsg("User.Company") + " :";
			this.labelMail.Text				= XmlLabelHandler.GetMsg("User.EMail") + " :";
			this.labelPhone.Text			= XmlLabelHandler.GetMsg("User.Phone") + " :";
			this.labelProfession.Text		= XmlLabelHandler.GetMsg("User.Profession") + " :";
			this.labelRole.Text				= XmlLabelHandler.GetMsg("User.Role") + " :";

			// When creating a user these fields keep the empty text set by the designer.
			if (user != null)
			{
				textBoxAdress.Text		= user.Adress;
				textBoxCompany.Text		= user.Company;
				textBoxMail.Text		= user.EMail;
				textBoxPhone.Text		= user.Telephone;
				textBoxProfession.Text	= user.Profession;
				textBoxRole.Text		= user.Role;
			}
			// Makes the base OK handler pass this type to UpdateData so the user list display is
			// refreshed.
			_dependance.Add(typeof(GraphAdaptatorUserList));
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Add"));
		}

		/// <summary>
		/// Libère les resources modifiées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Applique les changements.
		/// </summary>
		/// <returns>true si tout va bien</returns>
		protected override bool ApplyChanges()
		{
			if (_element != null)
			{
				User user = (User)_element;

				// The base labels and description are written here too, because the base
				// ApplyChanges does nothing for them.
				user.ShortLabel		= textBoxShortLabel.Text;
				user.LongLabel		= textBoxLongLabel.Text;
				user.EMail			= textBoxMail.Text;
				user.Telephone		= textBoxPhone.Text;
				user.Adress			= textBoxAdress.Text;
				user.Company		= textBoxCompany.Text;
				user.Profession		= textBoxProfession.Text;
				user.Role			= textBoxRole.Text;
				user.Description	= textBoxDescription.Text;
			}
			else
			{
				// Every argument is a string, so the compiler cannot catch a change in their
				// order; it must match the User constructor: short, long, mail, phone, address,
				// company, profession, role, description.
				_project.UserList.Add(new User(textBoxShortLabel.Text,textBoxLongLabel.Text,
					textBoxMail.Text,textBoxPhone.Text,textBoxAdress.Text,textBoxCompany.Text,
					textBoxProfession.Text, textBoxRole.Text,textBoxDescription.Text));
			}
			// Always accepts; the only validation is the base check for non-empty labels.
			return true;
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Changes only positions, sizes and tab indexes of the inherited controls, adds the role
		/// field to the name group, and grows the form to 440×517 so the new group boxes fit.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogUser));
            this.groupBoxContact = new System.Windows.Forms.GroupBox();
            this.textBoxMail = new System.Windows.Forms.TextBox();
            this.labelMail = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.textBoxAdress = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.labelAdress = new System.Windows.Forms.Label();
            this.groupBoxWork = new System.Windows.Forms.GroupBox();
            this.textBoxCompany = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.textBoxProfession = new System.Windows.Forms.TextBox();
            this.labelProfession = new System.Windows.Forms.Label();
            this.textBoxRole = new System.Windows.Forms.TextBox();
            this.labelRole = new System.Windows.Forms.Label();
            this.groupBoxName.SuspendLayout();
            this.groupBoxContact.SuspendLayout();
            this.groupBoxWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLongLabel
            // 
            this.labelLongLabel.Name = "labelLongLabel";
            // 
            // labelShortLabel
            // 
            this.labelShortLabel.Name = "labelShortLabel";
            // 
            // buttonExportWord
            // 
            this.buttonExportWord.Location = new System.Drawing.Point(8, 472);
            this.buttonExportWord.Name = "buttonExportWord";
            this.buttonExportWord.TabIndex = 4;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(360, 472);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(264, 472);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 6;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(40, 472);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.TabIndex = 5;
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Location = new System.Drawing.Point(8, 360);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(424, 104);
            this.groupBoxDescription.TabIndex = 3;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.MaxLength = 512;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(408, 80);
            // 
            // groupBoxName
            // 
            this.groupBoxName.Controls.Add(this.textBoxRole);
            this.groupBoxName.Controls.Add(this.labelRole);
            this.groupBoxName.Name = "groupBoxName";
            this.groupBoxName.Size = new System.Drawing.Size(424, 120);
            this.groupBoxName.Controls.SetChildIndex(this.labelShortLabel, 0);
            this.groupBoxName.Controls.SetChildIndex(this.labelLongLabel, 0);
            this.groupBoxName.Controls.SetChildIndex(this.textBoxShortLabel, 0);
            this.groupBoxName.Controls.SetChildIndex(this.textBoxLongLabel, 0);
            this.groupBoxName.Controls.SetChildIndex(this.labelRole, 0);
            this.groupBoxName.Controls.SetChildIndex(this.textBoxRole, 0);
            // 
            // textBoxLongLabel
            // 
            this.textBoxLongLabel.Name = "textBoxLongLabel";
            this.textBoxLongLabel.Size = new System.Drawing.Size(328, 20);
            // 
            // textBoxShortLabel
            // 
            this.textBoxShortLabel.Name = "textBoxShortLabel";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 501);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(440, 16);
            // 
            // groupBoxContact
            // 
            this.groupBoxContact.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxContact.Controls.Add(this.textBoxMail);
            this.groupBoxContact.Controls.Add(this.labelMail);
            this.groupBoxContact.Controls.Add(this.textBoxPhone);
            this.groupBoxContact.Controls.Add(this.textBoxAdress);
            this.groupBoxContact.Controls.Add(this.labelPhone);
            this.groupBoxContact.Controls.Add(this.labelAdress);
            this.groupBoxContact.Location = new System.Drawing.Point(8, 232);
            this.groupBoxContact.Name = "groupBoxContact";
            this.groupBoxContact.Size = new System.Drawing.Size(424, 120);
            this.groupBoxContact.TabIndex = 2;
            this.groupBoxContact.TabStop = false;
            this.groupBoxContact.Text = "Contact";
            // 
            // textBoxMail
            // 
            this.textBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMail.Location = new System.Drawing.Point(80, 88);
            this.textBoxMail.Name = "textBoxMail";
            this.textBoxMail.Size = new System.Drawing.Size(328, 20);
            this.textBoxMail.TabIndex = 2;
            this.textBoxMail.Text = "";
            // 
            // labelMail
            // 
            this.labelMail.Location = new System.Drawing.Point(8, 88);
            this.labelMail.Name = "labelMail";
            this.labelMail.TabIndex = 4;
            this.labelMail.Text = "E-Mail :";
            this.labelMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPhone.Location = new System.Drawing.Point(80, 56);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(328, 20);
            this.textBoxPhone.TabIndex = 1;
            this.textBoxPhone.Text = "";
            // 
            // textBoxAdress
            // 
            this.textBoxAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAdress.Location = new System.Drawing.Point(80, 24);
            this.textBoxAdress.Name = "textBoxAdress";
            this.textBoxAdress.Size = new System.Drawing.Size(328, 20);
            this.textBoxAdress.TabIndex = 0;
            this.textBoxAdress.Text = "";
            // 
            // labelPhone
            // 
            this.labelPhone.Location = new System.Drawing.Point(8, 56);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.TabIndex = 1;
            this.labelPhone.Text = "Téléphone :";
            this.labelPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAdress
            // 
            this.labelAdress.Location = new System.Drawing.Point(8, 24);
            this.labelAdress.Name = "labelAdress";
            this.labelAdress.TabIndex = 0;
            this.labelAdress.Text = "Adresse :";
            this.labelAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxWork
            // 
            this.groupBoxWork.Controls.Add(this.textBoxCompany);
            this.groupBoxWork.Controls.Add(this.labelCompany);
            this.groupBoxWork.Controls.Add(this.textBoxProfession);
            this.groupBoxWork.Controls.Add(this.labelProfession);
            this.groupBoxWork.Location = new System.Drawing.Point(8, 136);
            this.groupBoxWork.Name = "groupBoxWork";
            this.groupBoxWork.Size = new System.Drawing.Size(424, 88);
            this.groupBoxWork.TabIndex = 1;
            this.groupBoxWork.TabStop = false;
            this.groupBoxWork.Text = "Données professionnelles";
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCompany.Location = new System.Drawing.Point(80, 56);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(328, 20);
            this.textBoxCompany.TabIndex = 1;
            this.textBoxCompany.Text = "";
            // 
            // labelCompany
            // 
            this.labelCompany.Location = new System.Drawing.Point(8, 56);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.TabIndex = 10;
            this.labelCompany.Text = "Société :";
            this.labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxProfession
            // 
            this.textBoxProfession.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfession.Location = new System.Drawing.Point(80, 24);
            this.textBoxProfession.Name = "textBoxProfession";
            this.textBoxProfession.Size = new System.Drawing.Size(328, 20);
            this.textBoxProfession.TabIndex = 0;
            this.textBoxProfession.Text = "";
            // 
            // labelProfession
            // 
            this.labelProfession.Location = new System.Drawing.Point(8, 24);
            this.labelProfession.Name = "labelProfession";
            this.labelProfession.TabIndex = 7;
            this.labelProfession.Text = "Profession :";
            this.labelProfession.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRole
            // 
            this.textBoxRole.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRole.Location = new System.Drawing.Point(80, 88);
            this.textBoxRole.Name = "textBoxRole";
            this.textBoxRole.Size = new System.Drawing.Size(328, 20);
            this.textBoxRole.TabIndex = 2;
            this.textBoxRole.Text = "";
            // 
            // labelRole
            // 
            this.labelRole.Location = new System.Drawing.Point(8, 88);
            this.labelRole.Name = "labelRole";
            this.labelRole.TabIndex = 9;
            this.labelRole.Text = "Rôle :";
            this.labelRole.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DialogUser
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 517);
            this.Controls.Add(this.groupBoxWork);
            this.Controls.Add(this.groupBoxContact);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(448, 544);
            this.Name = "DialogUser";
            this.Controls.SetChildIndex(this.groupBoxContact, 0);
            this.Controls.SetChildIndex(this.groupBoxWork, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.groupBoxName, 0);
            this.Controls.SetChildIndex(this.groupBoxDescription, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonExportWord, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.groupBoxName.ResumeLayout(false);
            this.groupBoxContact.ResumeLayout(false);
            this.groupBoxWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
