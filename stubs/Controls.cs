// Stand-in for the framework's controls (see README): bound text and combo boxes, the list
// filled from a business object, the child form dialog and the plain themed controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MicroFour.StrataFrame.Business;

namespace MicroFour.StrataFrame.UI.Windows.Forms
{
    /// <summary>A control that shows and edits one field of a business object's current row.</summary>
    internal interface IBusinessBindable
    {
        BusinessLayer BusinessObject { get; set; }
    }

    internal static class BusinessBinding
    {
        internal static void Rebind(ref BusinessLayer businessObject, BusinessLayer value, Action refresh)
        {
            if (businessObject != null)
                businessObject.BindingRefresh -= refresh;
            businessObject = value;
            if (value != null)
            {
                value.BindingRefresh += refresh;
                refresh();
            }
        }

        internal static bool CanWrite(BusinessLayer businessObject)
        {
            return businessObject != null && businessObject.EditingState != BusinessEditingState.Idle && businessObject.Count > 0;
        }

        internal static void ShowBrokenRule(Control control, BusinessLayer businessObject, string field)
        {
            string message;
            businessObject.ShownBrokenRules.TryGetValue(field, out message);
            (control.FindForm() as StandardForm)?.BrokenRuleProvider.SetError(control, message ?? "");
        }
    }

    public class Textbox : TextBox, IBusinessBindable
    {
        private BusinessLayer _businessObject;
        private bool _refreshing;

        public bool BindingEditable { get; set; }
        public string BindingField { get; set; }
        public bool BusinessObjectEvaluated { get; set; }

        public BusinessLayer BusinessObject
        {
            get { return _businessObject; }
            set { BusinessBinding.Rebind(ref _businessObject, value, RefreshFromBusinessObject); }
        }

        private void RefreshFromBusinessObject()
        {
            _refreshing = true;
            Text = Convert.ToString(_businessObject.GetFieldValue(BindingField));
            ReadOnly = !BindingEditable || _businessObject.EditingState == BusinessEditingState.Idle;
            BusinessBinding.ShowBrokenRule(this, _businessObject, BindingField);
            _refreshing = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_refreshing && BusinessBinding.CanWrite(_businessObject))
                _businessObject.SetFieldValue(BindingField, Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                BusinessObject = null;
            base.Dispose(disposing);
        }
    }

    public class ComboBox : System.Windows.Forms.ComboBox, IBusinessBindable
    {
        private BusinessLayer _businessObject;
        private bool _refreshing;

        public string BindingField { get; set; }
        public bool BusinessObjectEvaluated { get; set; }
        public ContainerControl ParentContainer { get; set; }
        public ListPopulationSettings PopulationDataSourceSettings { get; set; }
        public ListPopulationType PopulationType { get; set; }

        public BusinessLayer BusinessObject
        {
            get { return _businessObject; }
            set { BusinessBinding.Rebind(ref _businessObject, value, RefreshFromBusinessObject); }
        }

        /// <summary>Lists the rows of the object that PopulationDataSourceSettings fills.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ListPopulationSettings settings = PopulationDataSourceSettings;
            using (BusinessLayer source = settings.Execute(new object[0]))
                foreach (DataRow row in source.VisibleRows)
                    Items.Add(new ListItem(row[settings.ValueMember], settings.Format(settings.FormatString, row)));
            RefreshFromBusinessObject();
        }

        private void RefreshFromBusinessObject()
        {
            _refreshing = true;
            object value = _businessObject.GetFieldValue(BindingField);
            SelectedIndex = Items.Cast<ListItem>().ToList().FindIndex(item => Equals(item.Value, value));
            Enabled = _businessObject.EditingState != BusinessEditingState.Idle;
            BusinessBinding.ShowBrokenRule(this, _businessObject, BindingField);
            _refreshing = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_refreshing && SelectedItem != null && BusinessBinding.CanWrite(_businessObject))
                _businessObject.SetFieldValue(BindingField, ((ListItem)SelectedItem).Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                BusinessObject = null;
            base.Dispose(disposing);
        }

        private class ListItem
        {
            private readonly string _text;

            public ListItem(object value, string text)
            {
                Value = value;
                _text = text;
            }

            public object Value { get; }

            public override string ToString()
            {
                return _text;
            }
        }
    }

    public class RowPopulatingEventArgs : EventArgs
    {
    }

    /// <summary>Lists the rows of a business object that Requery creates and fills.</summary>
    public class ListView : System.Windows.Forms.ListView
    {
        public delegate void ListPopulatingEventHandler(ListPopulatingEventArgs e);
        public delegate void RowPopulatingEventHandler(RowPopulatingEventArgs e);
        public delegate void AfterRequeryEventHandler();

        public event ListPopulatingEventHandler ListPopulating;
        public event RowPopulatingEventHandler RowPopulating;
        public event AfterRequeryEventHandler AfterRequery;

        public ContainerControl ParentContainer { get; set; }
        public ListViewPopulationSettings PopulationDataSourceSettings { get; set; }

        /// <summary>
        /// ListPopulating gives the values of MethodToExecute's parameters; each row becomes an
        /// item with one column per FormatColumns entry and its ValueMember as Tag.
        /// </summary>
        public void Requery()
        {
            ListViewPopulationSettings settings = PopulationDataSourceSettings;
            ListPopulatingEventArgs populating = new ListPopulatingEventArgs(settings.ParameterTypes.Length);
            ListPopulating?.Invoke(populating);
            BeginUpdate();
            Items.Clear();
            using (BusinessLayer source = settings.Execute(populating.Parameters.Select(parameter => parameter.Value).ToArray()))
            {
                foreach (DataRow row in source.VisibleRows)
                {
                    ListViewItem item = new ListViewItem(settings.FormatColumns.Select(column => settings.Format(column.FormatString, row)).ToArray());
                    item.Tag = row[settings.ValueMember];
                    RowPopulating?.Invoke(new RowPopulatingEventArgs());
                    Items.Add(item);
                }
            }
            EndUpdate();
            AfterRequery?.Invoke();
        }
    }

    public class BusinessObjectTranslationItem
    {
        /// <summary>"Form.field" of the child form's business object.</summary>
        public string DestinationBusinessObject { get; set; }
        /// <summary>"Form.field" of the parent form's business object.</summary>
        public string SourceBusinessObject { get; set; }
    }

    /// <summary>Shows ChildForm modally, working on the parent form's business objects.</summary>
    public class ChildFormDialog : Component
    {
        public ChildFormDialog(IContainer container)
        {
            container.Add(this);
        }

        public List<BusinessObjectTranslationItem> BusinessObjectTranslations { get; } = new List<BusinessObjectTranslationItem>();
        public string ChildForm { get; set; }
        public Form ParentForm { get; set; }

        public DialogResult ShowDialog()
        {
            using (StandardForm child = (StandardForm)Activator.CreateInstance(ListPopulationSettings.FindType(ChildForm)))
            {
                foreach (BusinessObjectTranslationItem translation in BusinessObjectTranslations)
                {
                    BusinessLayer source = (BusinessLayer)Field(ParentForm, translation.SourceBusinessObject).GetValue(ParentForm);
                    FieldInfo destination = Field(child, translation.DestinationBusinessObject);
                    child.TranslateBusinessObject((BusinessLayer)destination.GetValue(child), source);
                    destination.SetValue(child, source);
                }
                return child.ShowDialog(ParentForm);
            }
        }

        private static FieldInfo Field(Form form, string formAndField)
        {
            return form.GetType().GetField(formAndField.Split('.')[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }

    /// <summary>A header band that draws its Title over a gradient.</summary>
    public class GradientFormHeader : Control
    {
        private string _title;

        public GradientFormHeader(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ContainerControl ParentContainer { get; set; }
        public string PropertyToLocalize { get; set; }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width > 0 && Height > 0)
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.SteelBlue, Color.White, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            using (Font font = new Font(Font.FontFamily, 14f, FontStyle.Bold))
                e.Graphics.DrawString(Title, font, Brushes.White, 12f, 16f);
            base.OnPaint(e);
        }
    }

    public class ThemedGroupBox : GroupBox, ISupportInitialize
    {
        public ContainerControl ParentContainer { get; set; }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class Label : System.Windows.Forms.Label
    {
        public bool IgnoreManageReadOnlyState { get; set; }
        public ContainerControl ParentContainer { get; set; }
    }

    public class Button : System.Windows.Forms.Button
    {
        public ContainerControl ParentContainer { get; set; }
    }
}
