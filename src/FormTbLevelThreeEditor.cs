/*
 * Edits one level-three record in a small dialog. The textbox and combo box are bound to
 * tbLevelThreeBO1, which is also the form's primary business object. The combo list is filled from
 * TbCounterBO through its FillAll method. Save and Cancel only set DialogResult; neither calls a
 * save method.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.UI.Windows.Forms;



namespace AppTesteStrataFrame
{
	public class FormTbLevelThreeEditor : StandardForm
	{
        #region Global variables

        private AppTesteStrataFrame.TbLevelThreeBO tbLevelThreeBO1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Textbox txtNameLevelThree;
		private MicroFour.StrataFrame.UI.Windows.Forms.Button cmdCancel;
		private MicroFour.StrataFrame.UI.Windows.Forms.Button cmdSave;
		System.ComponentModel.IContainer components = null;
		private MicroFour.StrataFrame.UI.Windows.Forms.ComboBox comboBox1;
		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			MicroFour.StrataFrame.UI.ListPopulationSettings listPopulationSettings1 = new MicroFour.StrataFrame.UI.ListPopulationSettings();
			this.tbLevelThreeBO1 = new AppTesteStrataFrame.TbLevelThreeBO(this.components);
			this.txtNameLevelThree = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
			this.label1 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.cmdCancel = new MicroFour.StrataFrame.UI.Windows.Forms.Button();
			this.cmdSave = new MicroFour.StrataFrame.UI.Windows.Forms.Button();
			this.comboBox1 = new MicroFour.StrataFrame.UI.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// tbLevelThreeBO1
			// 
			this.tbLevelThreeBO1.ParentContainer = this;
			this.tbLevelThreeBO1.SynchronizingObject = this;
			// 
			// txtNameLevelThree
			// 
			this.txtNameLevelThree.BindingEditable = true;
			this.txtNameLevelThree.BindingField = "NameLevelThree";
			this.txtNameLevelThree.BusinessObject = this.tbLevelThreeBO1;
			this.txtNameLevelThree.BusinessObjectEvaluated = true;
			this.txtNameLevelThree.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNameLevelThree.Location = new System.Drawing.Point(12, 30);
			this.txtNameLevelThree.MaxLength = 20;
			this.txtNameLevelThree.Name = "txtNameLevelThree";
			this.txtNameLevelThree.Size = new System.Drawing.Size(441, 20);
			this.txtNameLevelThree.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.IgnoreManageReadOnlyState = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.ParentContainer = this;
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Name Level Three";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(379, 60);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.ParentContainer = this;
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdSave.Location = new System.Drawing.Point(298, 60);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.ParentContainer = this;
			this.cmdSave.Size = new System.Drawing.Size(75, 23);
			this.cmdSave.TabIndex = 11;
			this.cmdSave.Text = "&Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.BindingField = "IdCounter";
			this.comboBox1.BusinessObject = this.tbLevelThreeBO1;
			this.comboBox1.BusinessObjectEvaluated = true;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(13, 57);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.ParentContainer = this;
			listPopulationSettings1.BusinessObjectType = "AppTesteStrataFrame.TbCounterBO";
			listPopulationSettings1.DisplayFieldNames.AddRange(new string[] {
                "IdCounter"});
			listPopulationSettings1.DropDownFormatString = "{0}";
			listPopulationSettings1.FormatString = "{0}";
			listPopulationSettings1.MethodToExecute = "FillAll;";
			listPopulationSettings1.ValueMember = "IdCounter";
			this.comboBox1.PopulationDataSourceSettings = listPopulationSettings1;
            this.comboBox1.PopulationType = MicroFour.StrataFrame.UI.ListPopulationType.BusinessLayerFill;
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 13;
			// 
			// FormTbLevelThreeEditor
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoShowDeleteConfirmation = false;
			this.AutoShowSaveChangesMessage = false;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(468, 95);
			this.ControlBox = false;
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtNameLevelThree);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTbLevelThreeEditor";
			this.PrimaryBusinessObject = this.tbLevelThreeBO1;
			this.Text = "Edition form of level three";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Constructors

        public FormTbLevelThreeEditor()
        {
            InitializeComponent();
        }

        #endregion
		#region Form Methods

		#region Form Events
	
		#region cmdCancel Events
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Also set by the button's own DialogResult property, so Cancel closes a dialog shown
			// with ShowDialog either way.
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion
		
		
		#region cmdSave Events

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// CheckRulesOnRow(true) checks the current row, and OK is set only when it returns
			// true, so a failed check leaves the dialog open.
			if(tbLevelThreeBO1.CheckRulesOnRow(true))
				this.DialogResult = DialogResult.OK;
		}
	
		#endregion


		#endregion
		#endregion
		
		#region Properties
			
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
