// Stand-in for the framework's maintenance form and its toolbar (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MicroFour.StrataFrame.Business;

namespace MicroFour.StrataFrame.UI.Windows.Forms
{
    /// <summary>
    /// A form whose business objects register through their ParentContainer. New and Edit act on
    /// the primary object; Save, Undo and the close question act on every registered object.
    /// </summary>
    public class StandardForm : Form
    {
        private BusinessLayer _primaryBusinessObject;

        public StandardForm()
        {
            BrokenRuleProvider = new ErrorProvider(this);
        }

        internal List<BusinessLayer> BusinessObjects { get; } = new List<BusinessLayer>();

        /// <summary>Shows the broken rules beside the bound controls.</summary>
        internal ErrorProvider BrokenRuleProvider { get; }

        /// <summary>Raised when the primary object's state, position or rows may have changed.</summary>
        internal event Action PrimaryRefresh;

        public Control FocusControlOnAdd { get; set; }
        public Control FocusControlOnEdit { get; set; }
        public bool AutoShowDeleteConfirmation { get; set; } = true;
        public bool AutoShowSaveChangesMessage { get; set; } = true;

        public BusinessLayer PrimaryBusinessObject
        {
            get { return _primaryBusinessObject; }
            set
            {
                if (_primaryBusinessObject != null)
                    _primaryBusinessObject.BindingRefresh -= OnPrimaryRefresh;
                _primaryBusinessObject = value;
                _primaryBusinessObject.BindingRefresh += OnPrimaryRefresh;
                OnPrimaryRefresh();
            }
        }

        private void OnPrimaryRefresh()
        {
            PrimaryRefresh?.Invoke();
        }

        public void Add()
        {
            PrimaryBusinessObject.Add();
            FocusControlOnAdd?.Focus();
        }

        public void Edit()
        {
            PrimaryBusinessObject.Edit();
            FocusControlOnEdit?.Focus();
        }

        /// <summary>
        /// Saves the primary object first, so new child rows get its real keys, and sets the
        /// objects Idle only once all of them are saved.
        /// </summary>
        public bool Save()
        {
            List<BusinessLayer> changed = BusinessObjects.Where(businessObject => businessObject.IsDirty).ToList();
            if (!changed.All(businessObject => businessObject.CheckRules(true)))
                return false;
            foreach (BusinessLayer businessObject in changed.OrderBy(businessObject => businessObject != PrimaryBusinessObject))
                businessObject.SaveChanges();
            foreach (BusinessLayer businessObject in BusinessObjects.OrderBy(businessObject => businessObject != PrimaryBusinessObject))
                businessObject.SetIdle();
            return true;
        }

        /// <summary>Rejects every pending change, the primary object's last.</summary>
        public void Undo()
        {
            foreach (BusinessLayer businessObject in BusinessObjects.OrderBy(businessObject => businessObject == PrimaryBusinessObject))
                businessObject.Undo(BusinessUndoType.AllRows);
        }

        public void Delete()
        {
            if (AutoShowDeleteConfirmation && MessageBox.Show(this, "Delete the current record?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            PrimaryBusinessObject.DeleteCurrentRow();
            PrimaryBusinessObject.Save();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (AutoShowSaveChangesMessage && BusinessObjects.Any(businessObject => businessObject.IsDirty))
            {
                switch (MessageBox.Show(this, "Save the changes?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        e.Cancel = !Save();
                        break;
                    case DialogResult.No:
                        Undo();
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Points every reference to one business object (registration, primary object, parent
        /// of other objects, bound controls) at another one.
        /// </summary>
        internal void TranslateBusinessObject(BusinessLayer original, BusinessLayer replacement)
        {
            BusinessObjects[BusinessObjects.IndexOf(original)] = replacement;
            if (PrimaryBusinessObject == original)
                PrimaryBusinessObject = replacement;
            foreach (BusinessLayer businessObject in BusinessObjects.Where(businessObject => businessObject.ParentBusinessObject == original))
                businessObject.ParentBusinessObject = replacement;
            foreach (IBusinessBindable control in AllControls(this).OfType<IBusinessBindable>().Where(control => control.BusinessObject == original))
                control.BusinessObject = replacement;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(AllControls(control)));
        }
    }

    /// <summary>New, Edit, Save, Undo, Delete and the moves, for the form's primary object.</summary>
    public class MaintenanceFormToolStrip : ToolStrip
    {
        private readonly ToolStripButton _new, _edit, _save, _undo, _delete, _first, _previous, _next, _last;
        private StandardForm _form;

        public MaintenanceFormToolStrip()
        {
            _new = AddButton("New", () => _form.Add());
            _edit = AddButton("Edit", () => _form.Edit());
            _save = AddButton("Save", () => _form.Save());
            _undo = AddButton("Undo", () => _form.Undo());
            _delete = AddButton("Delete", () => _form.Delete());
            Items.Add(new ToolStripSeparator());
            _first = AddButton("First", () => _form.PrimaryBusinessObject.MoveFirst());
            _previous = AddButton("Previous", () => _form.PrimaryBusinessObject.MovePrevious());
            _next = AddButton("Next", () => _form.PrimaryBusinessObject.MoveNext());
            _last = AddButton("Last", () => _form.PrimaryBusinessObject.MoveLast());
        }

        public bool UseAlternateThemeColors { get; set; }

        public ContainerControl ParentContainer
        {
            get { return _form; }
            set
            {
                _form = (StandardForm)value;
                _form.PrimaryRefresh += UpdateButtons;
            }
        }

        private ToolStripButton AddButton(string text, Action action)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += (sender, e) => action();
            Items.Add(button);
            return button;
        }

        private void UpdateButtons()
        {
            BusinessLayer businessObject = _form.PrimaryBusinessObject;
            bool idle = businessObject.EditingState == BusinessEditingState.Idle;
            _new.Enabled = idle;
            _edit.Enabled = _delete.Enabled = idle && businessObject.Count > 0;
            _save.Enabled = _undo.Enabled = !idle;
            _first.Enabled = _previous.Enabled = idle && businessObject.CurrentRowIndex > 0;
            _next.Enabled = _last.Enabled = idle && businessObject.CurrentRowIndex < businessObject.Count - 1;
        }
    }
}
