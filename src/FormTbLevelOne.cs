/*
 * Maintains TbLevelOne records, with the TbLevelTwo rows that belong to the current record listed
 * beneath them. All parent rows load at construction. Each time the parent moves to another record
 * or changes editing state, the child rows are refilled for the current parent key and the list is
 * rebuilt from the child business object. Children are added or edited through a child dialog that
 * works on the same child business object. Each list refresh or selection change recomputes which
 * child buttons are enabled.
 */
namespace AppTesteStrataFrame
{
    using MicroFour.StrataFrame.Business;
    using MicroFour.StrataFrame.UI;
    using MicroFour.StrataFrame.UI.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormTbLevelOne : StandardForm
    {
        private IContainer components = null;
        protected GradientFormHeader GradientFormHeader1;
        protected ToolStripContainer ToolStripContainer1;
        protected MaintenanceFormToolStrip MaintenanceFormToolStrip1;
        private TbLevelOneBO tbLevelOneBO1;
        private MicroFour.StrataFrame.UI.Windows.Forms.Label label1;
        private Textbox txtNameLevelOne;
        private ThemedGroupBox themedGroupBox1;
        private MicroFour.StrataFrame.UI.Windows.Forms.ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        internal ToolStrip tsLevelTwo;
        internal ToolStripButton cmdAddProcedimento;
        internal ToolStripButton cmdDeleteProcedimento;
        private ToolStripSeparator toolStripSeparator1;
        private TbLevelTwoBO tbLevelTwoBO1;
        private ToolStripButton cmdEditProcedimento;
        private ChildFormDialog childFormDialog1;
        private ColumnHeader columnHeader4;

        public FormTbLevelOne()
        {
            // Must run first, because it creates the business objects and hooks up the event
            // handlers that the next two lines rely on.
            this.InitializeComponent();

            this.tbLevelOneBO1.FillDataTable("SELECT * FROM TbLevelOne");
            sincronizaTabelasRelacionadas();
        }

        private void tbLevelOneBO1_Navigated(NavigatedEventArgs e)
        {
            sincronizaTabelasRelacionadas();
        }

        private void tbLevelOneBO1_EditingStateChanged(EditingStateChangedEventArgs e)
        {
            sincronizaTabelasRelacionadas();
        }

        private void listView1_ListPopulating(ListPopulatingEventArgs e)
        {
            // These two values fill the parameters of the CopyDataFrom method named in the list's
            // MethodToExecute setting, in order: a BusinessLayerBase, then a
            // BusinessCloneDataType.
            e.Parameters[0].Value = tbLevelTwoBO1;
            e.Parameters[1].Value = BusinessCloneDataType.ClearAndFillFromDefaultView;
        }

        private void listView1_RowPopulating(RowPopulatingEventArgs e)
        {
        }

        private void listView1_AfterRequery()
        {
            setaStatusBotoes();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setaStatusBotoes();
        }

        private void cmdAddProcedimento_Click(object sender, EventArgs e)
        {
            // The new row sits in the shared child object while the dialog edits it. Cancelling
            // undoes only that row, so the other children stay as they were.
            this.tbLevelTwoBO1.Add();
            if (this.childFormDialog1.ShowDialog() == DialogResult.OK)
            {
                this.listView1.Requery();
            }
            else
            {
                this.tbLevelTwoBO1.Undo(BusinessUndoType.CurrentRowOnly);
            }
        }

        private void cmdEditProcedimento_Click(object sender, EventArgs e)
        {
            // Tag holds the row's IdLevelTwo, because that is the list's ValueMember. The handler
            // needs a selected item, and setaStatusBotoes enables this button only when one is
            // selected.
            this.tbLevelTwoBO1.SeekToPrimaryKey(Convert.ToInt32(this.listView1.SelectedItems[0].Tag));
            this.tbLevelTwoBO1.Edit();
            if (this.childFormDialog1.ShowDialog() == DialogResult.OK)
                this.listView1.Requery();
            else
                this.tbLevelTwoBO1.Undo(BusinessUndoType.CurrentRowOnly);
        }

        private void cmdDeleteProcedimento_Click(object sender, EventArgs e)
        {
            this.tbLevelTwoBO1.SeekToPrimaryKey(Convert.ToInt32(this.listView1.SelectedItems[0].Tag));
            // The row is removed from the child object in memory, and the requery then drops it
            // from the list.
            this.tbLevelTwoBO1.DeleteCurrentRow();
            this.listView1.Requery();
        }

        /// <summary>
        /// Reloads the children of the current parent whenever the parent record changes or its
        /// editing state changes; with no parent rows the list is emptied.
        /// </summary>
        private void sincronizaTabelasRelacionadas()
        {
            if (tbLevelOneBO1.Count > 0)
            {
                tbLevelTwoBO1.FillByParentPrimaryKey(tbLevelOneBO1.IdLevelOne);
            }
            else
            {
                tbLevelTwoBO1.Clear();
            }
            // Runs in both branches, so the list shows either the refilled children or an empty
            // child object.
            listView1.Requery();
        }

        private void setaStatusBotoes()
        {
            bool existeRowSelecionada = this.listView1.SelectedItems.Count > 0;

            // Children can change only while the parent is being added or edited. For example, if
            // the parent is in edit mode and no row is selected, Add is enabled and Edit and
            // Delete stay disabled.
            this.cmdAddProcedimento.Enabled = this.tbLevelOneBO1.EditingState != BusinessEditingState.Idle;
            this.cmdEditProcedimento.Enabled = existeRowSelecionada && this.tbLevelOneBO1.EditingState != BusinessEditingState.Idle;
            this.cmdDeleteProcedimento.Enabled = existeRowSelecionada && this.tbLevelOneBO1.EditingState != BusinessEditingState.Idle;
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the relationships. The child object takes the parent
        /// object as its parent, the list copies its rows from the child object and is keyed on
        /// IdLevelTwo, and the dialog maps this form's child object onto the editor form's object.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            MicroFour.StrataFrame.UI.ListViewPopulationSettings settings = new MicroFour.StrataFrame.UI.ListViewPopulationSettings();
            MicroFour.StrataFrame.UI.ListViewPopulationColumn column1 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
            MicroFour.StrataFrame.UI.ListViewPopulationColumn column2 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
            MicroFour.StrataFrame.UI.ListViewPopulationColumn column3 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
            MicroFour.StrataFrame.UI.ListViewPopulationColumn column4 = new MicroFour.StrataFrame.UI.ListViewPopulationColumn();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FormTbLevelOne));
            MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem item = new MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem();
            this.GradientFormHeader1 = new MicroFour.StrataFrame.UI.Windows.Forms.GradientFormHeader(this.components);
            this.ToolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tbLevelOneBO1 = new TbLevelOneBO(this.components);
            this.themedGroupBox1 = new MicroFour.StrataFrame.UI.Windows.Forms.ThemedGroupBox();
            this.listView1 = new MicroFour.StrataFrame.UI.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tsLevelTwo = new System.Windows.Forms.ToolStrip();
            this.cmdAddProcedimento = new System.Windows.Forms.ToolStripButton();
            this.cmdEditProcedimento = new System.Windows.Forms.ToolStripButton();
            this.cmdDeleteProcedimento = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.label1 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
            this.txtNameLevelOne = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
            this.MaintenanceFormToolStrip1 = new MicroFour.StrataFrame.UI.Windows.Forms.MaintenanceFormToolStrip();
            this.tbLevelTwoBO1 = new TbLevelTwoBO(this.components);
            this.childFormDialog1 = new MicroFour.StrataFrame.UI.Windows.Forms.ChildFormDialog(this.components);
            this.ToolStripContainer1.ContentPanel.SuspendLayout();
            this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.themedGroupBox1).BeginInit();
            this.themedGroupBox1.SuspendLayout();
            this.tsLevelTwo.SuspendLayout();
            base.SuspendLayout();
            this.GradientFormHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.GradientFormHeader1.Location = new System.Drawing.Point(0, 0);
            this.GradientFormHeader1.Name = "GradientFormHeader1";
            this.GradientFormHeader1.ParentContainer = this;
            this.GradientFormHeader1.PropertyToLocalize = "Title";
            this.GradientFormHeader1.Size = new System.Drawing.Size(0x1f7, 60);
            this.GradientFormHeader1.TabIndex = 0;
            this.GradientFormHeader1.Title = "Level ONE";
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.themedGroupBox1);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.label1);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.txtNameLevelOne);
            this.ToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(0x1f7, 0x164);
            this.ToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripContainer1.Location = new System.Drawing.Point(0, 60);
            this.ToolStripContainer1.Name = "ToolStripContainer1";
            this.ToolStripContainer1.Size = new System.Drawing.Size(0x1f7, 0x17d);
            this.ToolStripContainer1.TabIndex = 1;
            this.ToolStripContainer1.Text = "ToolStripContainer1";
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.MaintenanceFormToolStrip1);
            this.tbLevelOneBO1.ParentContainer = this;
            this.tbLevelOneBO1.SynchronizingObject = this;
            this.tbLevelOneBO1.EditingStateChanged += new BusinessLayer.EditingStateChangedEventHandler(this.tbLevelOneBO1_EditingStateChanged);
            this.tbLevelOneBO1.Navigated += new BusinessLayer.NavigatedEventHandler(this.tbLevelOneBO1_Navigated);
            this.themedGroupBox1.Controls.Add(this.listView1);
            this.themedGroupBox1.Controls.Add(this.tsLevelTwo);
            this.themedGroupBox1.Location = new System.Drawing.Point(12, 0x40);
            this.themedGroupBox1.Name = "themedGroupBox1";
            this.themedGroupBox1.ParentContainer = this;
            this.themedGroupBox1.Size = new System.Drawing.Size(0x1dc, 0x115);
            this.themedGroupBox1.TabIndex = 2;
            this.themedGroupBox1.Title = "Relationship with level two";
            this.listView1.CausesValidation = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4 });
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(2, 0x2f);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ParentContainer = this;
            settings.BusinessObjectType = "AppTesteStrataFrame.TbLevelTwoBO";
            settings.DisplayFieldNames.AddRange(new string[] { "IdLevelTwo", "NameLevelTwo", "Qtde" });
            settings.DropDownFormatString = "";
            column1.FormatString = "";
            column1.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
            column2.FormatString = "{0}";
            column2.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
            column3.FormatString = "{1}";
            column3.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
            column4.FormatString = "{2}";
            column4.PopulationType = MicroFour.StrataFrame.UI.ListViewColumnPopulationType.FormattedString;
            settings.FormatColumns.AddRange(new MicroFour.StrataFrame.UI.ListViewPopulationColumn[] { column1, column2, column3, column4 });
            settings.FormatString = "{0}";
            settings.MethodToExecute = "CopyDataFrom;MicroFour.StrataFrame.Business.BusinessLayerBase,MicroFour.StrataFrame.Business.BusinessCloneDataType";
            settings.ValueMember = "IdLevelTwo";
            this.listView1.PopulationDataSourceSettings = settings;
            this.listView1.Size = new System.Drawing.Size(0x1d8, 0xe4);
            this.listView1.TabIndex = 5;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.RowPopulating += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.RowPopulatingEventHandler(this.listView1_RowPopulating);
            this.listView1.ListPopulating += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.ListPopulatingEventHandler(this.listView1_ListPopulating);
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.AfterRequery += new MicroFour.StrataFrame.UI.Windows.Forms.ListView.AfterRequeryEventHandler(this.listView1_AfterRequery);
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 0x18;
            this.columnHeader2.Text = "Código";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Text = "Descrição";
            this.columnHeader3.Width = 300;
            this.columnHeader4.Text = "Qtde";
            this.tsLevelTwo.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsLevelTwo.ImageScalingSize = new System.Drawing.Size(0x18, 0x18);
            this.tsLevelTwo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cmdAddProcedimento, this.cmdEditProcedimento, this.cmdDeleteProcedimento, this.toolStripSeparator1 });
            this.tsLevelTwo.Location = new System.Drawing.Point(2, 0x10);
            this.tsLevelTwo.Name = "tsLevelTwo";
            this.tsLevelTwo.Size = new System.Drawing.Size(0x1d8, 0x1f);
            this.tsLevelTwo.Stretch = true;
            this.tsLevelTwo.TabIndex = 4;
            this.cmdAddProcedimento.Image = (Image) manager.GetObject("cmdAddProcedimento.Image");
            this.cmdAddProcedimento.ImageTransparentColor = Color.Magenta;
            this.cmdAddProcedimento.Name = "cmdAddProcedimento";
            this.cmdAddProcedimento.Size = new System.Drawing.Size(0x39, 0x1c);
            this.cmdAddProcedimento.Text = "Add";
            this.cmdAddProcedimento.ToolTipText = "Adiciona novo procedimento";
            this.cmdAddProcedimento.Click += new EventHandler(this.cmdAddProcedimento_Click);
            this.cmdEditProcedimento.Image = (Image) manager.GetObject("cmdEditProcedimento.Image");
            this.cmdEditProcedimento.ImageTransparentColor = Color.Magenta;
            this.cmdEditProcedimento.Name = "cmdEditProcedimento";
            this.cmdEditProcedimento.Size = new System.Drawing.Size(0x37, 0x1c);
            this.cmdEditProcedimento.Text = "Edit";
            this.cmdEditProcedimento.ToolTipText = "Altera procedimento";
            this.cmdEditProcedimento.Click += new EventHandler(this.cmdEditProcedimento_Click);
            this.cmdDeleteProcedimento.Image = (Image) manager.GetObject("cmdDeleteProcedimento.Image");
            this.cmdDeleteProcedimento.ImageTransparentColor = Color.Magenta;
            this.cmdDeleteProcedimento.Name = "cmdDeleteProcedimento";
            this.cmdDeleteProcedimento.Size = new System.Drawing.Size(0x44, 0x1c);
            this.cmdDeleteProcedimento.Text = "Delete";
            this.cmdDeleteProcedimento.ToolTipText = "Apaga procedimento selecionado na grade";
            this.cmdDeleteProcedimento.Click += new EventHandler(this.cmdDeleteProcedimento_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 0x1f);
            this.label1.AutoSize = true;
            this.label1.IgnoreManageReadOnlyState = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.ParentContainer = this;
            this.label1.Size = new System.Drawing.Size(0x57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name Level One";
            this.txtNameLevelOne.BindingEditable = true;
            this.txtNameLevelOne.BindingField = "NameLevelOne";
            this.txtNameLevelOne.BusinessObject = this.tbLevelOneBO1;
            this.txtNameLevelOne.BusinessObjectEvaluated = true;
            this.txtNameLevelOne.CharacterCasing = CharacterCasing.Upper;
            this.txtNameLevelOne.Location = new System.Drawing.Point(12, 0x1d);
            this.txtNameLevelOne.MaxLength = 20;
            this.txtNameLevelOne.Name = "txtNameLevelOne";
            this.txtNameLevelOne.Size = new System.Drawing.Size(0x1dc, 20);
            this.txtNameLevelOne.TabIndex = 0;
            this.MaintenanceFormToolStrip1.AllowMerge = false;
            this.MaintenanceFormToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.MaintenanceFormToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MaintenanceFormToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.MaintenanceFormToolStrip1.Name = "MaintenanceFormToolStrip1";
            this.MaintenanceFormToolStrip1.ParentContainer = this;
            this.MaintenanceFormToolStrip1.Size = new System.Drawing.Size(0x1f7, 0x19);
            this.MaintenanceFormToolStrip1.Stretch = true;
            this.MaintenanceFormToolStrip1.TabIndex = 0;
            this.MaintenanceFormToolStrip1.Text = "MaintenanceFormToolStrip1";
            this.MaintenanceFormToolStrip1.UseAlternateThemeColors = true;
            this.tbLevelTwoBO1.ParentBusinessObject = this.tbLevelOneBO1;
            this.tbLevelTwoBO1.ParentContainer = this;
            this.tbLevelTwoBO1.SynchronizingObject = this;
            item.DestinationBusinessObject = "FormTbLevelTwoEditor.tbLevelTwoBO1";
            item.SourceBusinessObject = "FormTbLevelOne.tbLevelTwoBO1";
            this.childFormDialog1.BusinessObjectTranslations.AddRange(new MicroFour.StrataFrame.UI.Windows.Forms.BusinessObjectTranslationItem[] { item });
            this.childFormDialog1.ChildForm = "AppTesteStrataFrame.FormTbLevelTwoEditor";
            this.childFormDialog1.ParentForm = this;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1f7, 0x1b9);
            base.Controls.Add(this.ToolStripContainer1);
            base.Controls.Add(this.GradientFormHeader1);
            base.FocusControlOnAdd = this.txtNameLevelOne;
            base.FocusControlOnEdit = this.txtNameLevelOne;
            base.Name = "FormTbLevelOne";
            base.PrimaryBusinessObject = this.tbLevelOneBO1;
            this.Text = "Level ONE";
            this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
            this.ToolStripContainer1.ContentPanel.PerformLayout();
            this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
            this.ToolStripContainer1.ResumeLayout(false);
            this.ToolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.themedGroupBox1).EndInit();
            this.themedGroupBox1.ResumeLayout(false);
            this.themedGroupBox1.PerformLayout();
            this.tsLevelTwo.ResumeLayout(false);
            this.tsLevelTwo.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
