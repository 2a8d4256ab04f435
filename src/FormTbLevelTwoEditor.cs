/*
 * Edits one level-two record and its level-three children. The textbox binds to tbLevelTwoBO1, and
 * tbLevelThreeBO1 is wired as its child through ParentBusinessObject and filled by the parent key
 * on Load. The list view copies its rows from tbLevelThreeBO1 on each Requery. Every requery or
 * selection change recomputes the toolbar buttons. Save writes the children first, then returns OK
 * only if the parent's rules pass.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.Data;

namespace AppTesteStrataFrame
{
	public class FormTbLevelTwoEditor : StandardForm
	{
		private MicroFour.StrataFrame.UI.Windows.Forms.Button cmdCancel;
		private MicroFour.StrataFrame.UI.Windows.Forms.Button cmdSave;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Textbox txtNameLevelTwo;
		private TbLevelTwoBO tbLevelTwoBO1;
		private TbLevelThreeBO tbLevelThreeBO1;
		private MicroFour.StrataFrame.UI.Windows.Forms.ThemedGroupBox themedGroupBox1;
		private MicroFour.StrataFrame.UI.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		internal System.Windows.Forms.ToolStrip tsLevelThree;
		internal System.Windows.Forms.ToolStripButton cmdAddProcedimento;
		internal System.Windows.Forms.ToolStripButton cmdDeleteProcedimento;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private MicroFour.StrataFrame.UI.Windows.Forms.ChildFormDialog childFormDialog1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label2;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Constructors/Destructors
		public FormTbLevelTwoEditor()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		
		#region Event Handlers
	private void FormTbLevelTwoEditor_Load(object sender, System.EventArgs e)
	{
		sincronizaTabelasRelacionadas();
		
			// While the parent is being added, the whole level-three toolbar is disabled, which
			// overrides whatever setaStatusBotoes sets on its buttons.
			if (tbLevelTwoBO1.EditingState == BusinessEditingState.Adding)
				tsLevelThree.Enabled = false;
}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		this.DialogResult = DialogResult.Cancel;
		
}

	private void cmdSave_Click(object sender, System.EventArgs e)
	{
		// Children are saved even if the rule check below fails and the form stays open.
		tbLevelThreeBO1.Save();
		
		// A false result leaves DialogResult unset, so the form stays open for corrections.
		if(tbLevelTwoBO1.CheckRules(true) == true) 
			this.DialogResult = DialogResult.OK;
		
}

	private void listView1_ListPopulating(MicroFour.StrataFrame.UI.ListPopulatingEventArgs e)
	{
		// These fill the CopyDataFrom parameters named in the list's population settings, so the
		// list copies tbLevelThreeBO1's default view instead of loading data itself.
		e.Parameters[0].Value = tbLevelThreeBO1;
			e.Parameters[1].Value = BusinessCloneDataType.ClearAndFillFromDefaultView;
}

	private void listView1_RowPopulating(MicroFour.StrataFrame.UI.Windows.Forms.RowPopulatingEventArgs e)
	{
		
}

	private void listView1_AfterRequery()
	{
		setaStatusBotoes();

}

	private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		setaStatusBotoes();
}

	private void cmdAddProcedimento_Click(object sender, System.EventArgs e)
	{
		tbLevelThreeBO1.Add();
			// The new child gets the parent's key before the child editor opens on the translated
			// business object.
			tbLevelThreeBO1.IdLevelTwo = tbLevelTwoBO1.IdLevelTwo;
		
		// On OK the list is rebuilt; any other result undoes only the row just added, keeping
		// earlier child changes.
		if(childFormDialog1.ShowDialog() == DialogResult.OK)
		{
			listView1.Requery();
			
		}
		else
			tbLevelThreeBO1.Undo(BusinessUndoType.CurrentRowOnly);
}

	private void cmdDeleteProcedimento_Click(object sender, System.EventArgs e)
	{
		// Relies on one selected item, which setaStatusBotoes requires before enabling delete. Tag
		// holds the IdLevelThree value configured as ValueMember.
		tbLevelThreeBO1.SeekToPrimaryKey(Convert.ToInt32(listView1.SelectedItems[0].Tag));
			tbLevelThreeBO1.DeleteCurrentRow();
			listView1.Requery();
}

		#endregion

		#region Private Methods
		private void sincronizaTabelasRelacionadas()
	{
		// An empty parent object has no IdLevelTwo to filter by, so the child list stays unfilled.
		if(tbLevelTwoBO1.Count > 0)
		{
			tbLevelThreeBO1.FillByParentPrimaryKey(tbLevelTwoBO1.IdLevelTwo);
			
			listView1.Requery();
			
		}
		
}

	private void setaStatusBotoes()
	{
		
		// For example, while editing with no row selected, Add is enabled and Delete is not. When
		// the parent is Idle, both are disabled.
		bool linhaSelecionada = (listView1.SelectedItems.Count > 0);

		cmdAddProcedimento.Enabled =
			(tbLevelTwoBO1.EditingState != BusinessEditingState.Idle);

		cmdDeleteProcedimento.Enabled =
			(linhaSelecionada) && (tbLevelTwoBO1.EditingState != BusinessEditingState.Idle);
   
	}

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			MicroFour.StrataFrame.UI.ListViewPopulationSettings listSettings1 = new MicroFour.StrataFrame.UI.ListViewPopulationSettings();
			MicroFour.StrataFrame.UI.ListViewPopulationColumn listColumn1 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
			MicroFour.StrataFrame.UI.ListViewPopulationColumn listColumn2 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
			MicroFour.StrataFrame.UI.ListViewPopulationColumn listColumn3 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTbLevelTwoEditor));
			MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem businessObjectTranslationItem1 = new MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem();
			this.cmdCancel = new MicroFour.StrataFrame.UI.Windows.Forms.Button();
			this.cmdSave = new MicroFour.StrataFrame.UI.Windows.Forms.Button();
			this.label1 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.txtNameLevelTwo = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
			this.tbLevelTwoBO1 = new AppTesteStrataFrame.TbLevelTwoBO(this.components);
			this.tbLevelThreeBO1 = new AppTesteStrataFrame.TbLevelThreeBO(this.components);
			this.themedGroupBox1 = new MicroFour.StrataFrame.UI.Windows.Forms.ThemedGroupBox();
			this.listView1 = new MicroFour.StrataFrame.UI.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.tsLevelThree = new System.Windows.Forms.ToolStrip();
			this.cmdAddProcedimento = new System.Windows.Forms.ToolStripButton();
			this.cmdDeleteProcedimento = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.childFormDialog1 = new MicroFour.StrataFrame.UI.Windows.Forms.ChildFormDialog(this.components);
			this.label2 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.label3 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.themedGroupBox1)).BeginInit();
			this.themedGroupBox1.SuspendLayout();
			this.tsLevelThree.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(414, 354);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.ParentContainer = this;
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 16;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdSave.Location = new System.Drawing.Point(333, 354);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.ParentContainer = this;
			this.cmdSave.Size = new System.Drawing.Size(75, 23);
			this.cmdSave.TabIndex = 15;
			this.cmdSave.Text = "&Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.IgnoreManageReadOnlyState = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.ParentContainer = this;
			this.label1.Size = new System.Drawing.Size(88, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "Name Level Two";
			// 
			// txtNameLevelTwo
			// 
			this.txtNameLevelTwo.BindingEditable = true;
			this.txtNameLevelTwo.BindingField = "NameLevelTwo";
			this.txtNameLevelTwo.BusinessObject = this.tbLevelTwoBO1;
			this.txtNameLevelTwo.BusinessObjectEvaluated = true;
			this.txtNameLevelTwo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtNameLevelTwo.Location = new System.Drawing.Point(11, 26);
			this.txtNameLevelTwo.MaxLength = 20;
			this.txtNameLevelTwo.Name = "txtNameLevelTwo";
			this.txtNameLevelTwo.Size = new System.Drawing.Size(475, 20);
			this.txtNameLevelTwo.TabIndex = 13;
			// 
			// tbLevelTwoBO1
			// 
			this.tbLevelTwoBO1.ParentContainer = this;
			this.tbLevelTwoBO1.SynchronizingObject = this;
			// 
			// tbLevelThreeBO1
			// 
			this.tbLevelThreeBO1.ParentBusinessObject = this.tbLevelTwoBO1;
			this.tbLevelThreeBO1.ParentContainer = this;
			this.tbLevelThreeBO1.SynchronizingObject = this;
			// 
			// themedGroupBox1
			// 
			this.themedGroupBox1.Controls.Add(this.listView1);
			this.themedGroupBox1.Controls.Add(this.tsLevelThree);
			this.themedGroupBox1.Location = new System.Drawing.Point(12, 52);
			this.themedGroupBox1.Name = "themedGroupBox1";
			this.themedGroupBox1.ParentContainer = this;
			this.themedGroupBox1.Size = new System.Drawing.Size(476, 277);
			this.themedGroupBox1.TabIndex = 17;
			this.themedGroupBox1.Title = "Relationship with level three";
			// 
			// listView1
			// 
			this.listView1.CausesValidation = false;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(2, 47);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.ParentContainer = this;
			listSettings1.BusinessObjectType = "AppTesteStrataFrame.TbLevelThreeBO";
			listSettings1.DisplayFieldNames.AddRange(new string[] {
																	  "IdLevelThree",
																	  "NameLevelThree"});
			listSettings1.DropDownFormatString = "";
			listColumn1.FormatString = "";
			listColumn1.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
			listColumn2.FormatString = "{0}";
			listColumn2.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
			listColumn3.FormatString = "{1}";
			listColumn3.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
			listSettings1.FormatColumns.AddRange(new MicroFour.StrataFrame.UI.ListViewPopulationColumn[] {
																											 listColumn1,
																											 listColumn2,
																											 listColumn3});
			listSettings1.FormatString = "{0}";
			listSettings1.MethodToExecute = "CopyDataFrom;MicroFour.StrataFrame.Business.BusinessLayerBase,MicroFour.StrataFrame.Business.BusinessCloneDataType";
			listSettings1.ValueMember = "IdLevelThree";
			this.listView1.PopulationDataSourceSettings = listSettings1;
			this.listView1.Size = new System.Drawing.Size(472, 228);
			this.listView1.TabIndex = 5;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.RowPopulating += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.RowPopulatingEventHandler(this.listView1_RowPopulating);
			this.listView1.ListPopulating += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.ListPopulatingEventHandler(this.listView1_ListPopulating);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.AfterRequery += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.AfterRequeryEventHandler(this.listView1_AfterRequery);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 24;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Código";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Descrição";
			this.columnHeader3.Width = 300;
			// 
			// tsLevelThree
			// 
			this.tsLevelThree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsLevelThree.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.tsLevelThree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						  this.cmdAddProcedimento,
																						  this.cmdDeleteProcedimento,
																						  this.toolStripSeparator1});
			this.tsLevelThree.Location = new System.Drawing.Point(2, 16);
			this.tsLevelThree.Name = "tsLevelThree";
			this.tsLevelThree.Size = new System.Drawing.Size(472, 31);
			this.tsLevelThree.Stretch = true;
			this.tsLevelThree.TabIndex = 4;
			// 
			// cmdAddProcedimento
			// 
			this.cmdAddProcedimento.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddProcedimento.Image")));
			this.cmdAddProcedimento.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdAddProcedimento.Name = "cmdAddProcedimento";
			this.cmdAddProcedimento.Size = new System.Drawing.Size(57, 28);
			this.cmdAddProcedimento.Text = "Add";
			this.cmdAddProcedimento.ToolTipText = "Adiciona novo procedimento";
			this.cmdAddProcedimento.Click += new System.EventHandler(this.cmdAddProcedimento_Click);
			// 
			// cmdDeleteProcedimento
			// 
			this.cmdDeleteProcedimento.Image = ((System.Drawing.Image)(resources.GetObject("cmdDeleteProcedimento.Image")));
			this.cmdDeleteProcedimento.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdDeleteProcedimento.Name = "cmdDeleteProcedimento";
			this.cmdDeleteProcedimento.Size = new System.Drawing.Size(68, 28);
			this.cmdDeleteProcedimento.Text = "Delete";
			this.cmdDeleteProcedimento.ToolTipText = "Apaga procedimento selecionado na grade";
			this.cmdDeleteProcedimento.Click += new System.EventHandler(this.cmdDeleteProcedimento_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			// 
			// childFormDialog1
			// 
			businessObjectTranslationItem1.DestinationBusinessObject = "FormTbLevelThreeEditor.tbLevelThreeBO1";
			businessObjectTranslationItem1.SourceBusinessObject = "FormTbLevelTwoEditor.tbLevelThreeBO1";
			this.childFormDialog1.BusinessObjectTranslations.AddRange(new MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem[] {
																																				  businessObjectTranslationItem1});
			this.childFormDialog1.ChildForm = "AppTesteStrataFrame.FormTbLevelThreeEditor";
			this.childFormDialog1.ParentForm = this;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.IgnoreManageReadOnlyState = true;
			this.label2.Location = new System.Drawing.Point(11, 334);
			this.label2.Name = "label2";
			this.label2.ParentContainer = this;
			this.label2.Size = new System.Drawing.Size(460, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "In the inclusion of registers in level two, the maintenance in level three intent" +
				"ionally was blocked.";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.IgnoreManageReadOnlyState = true;
			this.label3.Location = new System.Drawing.Point(11, 351);
			this.label3.Name = "label3";
			this.label3.ParentContainer = this;
			this.label3.Size = new System.Drawing.Size(296, 13);
			this.label3.TabIndex = 19;
			this.label3.Text = "The maintenance will be made only in the edition of level two.";

			// 
			// FormTbLevelTwoEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoShowDeleteConfirmation = false;
			this.AutoShowSaveChangesMessage = false;
			this.ClientSize = new System.Drawing.Size(513, 389);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.themedGroupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtNameLevelTwo);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTbLevelTwoEditor";
			this.PrimaryBusinessObject = this.tbLevelTwoBO1;
			this.Text = "Edition form of level two";
			this.Load += new System.EventHandler(this.FormTbLevelTwoEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.themedGroupBox1)).EndInit();
			this.themedGroupBox1.ResumeLayout(false);
			this.themedGroupBox1.PerformLayout();
			this.tsLevelThree.ResumeLayout(false);
			this.tsLevelThree.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
