// Stand-in for the framework's business object (see README): one DataTable with a current row,
// filled from and saved to the data source that ConnectionManager set (SQLite here).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MicroFour.StrataFrame.Data;
using MicroFour.StrataFrame.Security;
using MicroFour.StrataFrame.UI.Windows.Forms;

namespace MicroFour.StrataFrame.Business
{
    [Serializable]
    public abstract class BusinessLayerBase : Component
    {
    }

    [Serializable]
    public abstract class BusinessLayer : BusinessLayerBase
    {
        public delegate void NavigatedEventHandler(NavigatedEventArgs e);
        public delegate void EditingStateChangedEventHandler(EditingStateChangedEventArgs e);
        public delegate void CheckRulesOnCurrentRowEventHandler(CheckRulesEventArgs e);
        public delegate void SetDefaultValuesEventHandler();
        public delegate void BeforeSaveEventHandler(BeforeSaveUndoEventArgs e);
        public delegate void AfterSaveEventHandler(AfterSaveUndoEventArgs e);
        public delegate void BeforeDeleteEventHandler(BeforeDeleteEventArgs e);
        public delegate void AfterDeleteEventHandler(AfterDeleteEventArgs e);

        public event NavigatedEventHandler Navigated;
        public event EditingStateChangedEventHandler EditingStateChanged;
        public event CheckRulesOnCurrentRowEventHandler CheckRulesOnCurrentRow;
        public event SetDefaultValuesEventHandler SetDefaultValues;
        public event BeforeSaveEventHandler BeforeSave;
        public event AfterSaveEventHandler AfterSave;
        public event BeforeDeleteEventHandler BeforeDelete;
        public event AfterDeleteEventHandler AfterDelete;

        /// <summary>Raised whenever what the bound controls show may have changed.</summary>
        internal event Action BindingRefresh;

        /// <summary>src/ gives its business objects no data source key, so they use "".</summary>
        private const string DataSourceKey = "";

        private readonly DataTable _table = new DataTable();
        private readonly List<BusinessLayer> _children = new List<BusinessLayer>();
        private readonly Dictionary<string, string> _brokenRules = new Dictionary<string, string>();
        private RequiredFieldsCollection _requiredFields = new RequiredFieldsCollection();
        private IBusinessParentRelationship _parentRelationship;
        private BusinessLayer _parentBusinessObject;
        private ContainerControl _parentContainer;
        private BusinessEditingState _editingState;
        private int _index;
        private int _nextTemporaryKey = -1;
        private DataRow _undoRow;
        private DataRowState _undoState;
        private object[] _undoValues;

        protected BusinessLayer()
        {
            _table.Columns.AddRange(CreateTableSchema());
        }

        protected BusinessLayer(SerializationInfo info, StreamingContext context) : this()
        {
        }

        #region Members the business objects override

        public virtual RequiredFieldsCollection RequiredFields
        {
            get { return _requiredFields; }
            set { _requiredFields = value; }
        }

        public virtual IBusinessParentRelationship ParentRelationship
        {
            get { return _parentRelationship; }
            set { _parentRelationship = value; }
        }

        protected abstract string AllFieldNames { get; }
        public abstract string Database { get; }
        public abstract string[] PrimaryKeyFields { get; }
        public abstract string TableName { get; }
        public abstract string TableSchema { get; }
        protected abstract DataColumn[] CreateTableSchema();
        public abstract List<string> AllFieldsList { get; }
        public abstract Dictionary<string, DbType> FieldDbTypes { get; }
        public abstract BusinessLayerFieldEnumDictionary FieldEnums { get; }
        public abstract Dictionary<string, int> FieldLengths { get; }
        public abstract Dictionary<string, int> FieldNativeDbTypes { get; }
        public abstract Dictionary<string, string> FieldPermissionKeys { get; }
        public abstract Type GetFieldEnumType();
        protected abstract CheckFieldSecurityEventArgsBase CreateNewFieldSecurityEventArgs(Enum Field, string CustomField, string PermissionKey, PermissionInfo Perm);
        protected abstract void OnCheckFieldSecurity(CheckFieldSecurityEventArgsBase e);
        protected abstract bool AreCustomDescriptorsEvaluated { get; }
        protected abstract PropertyDescriptorDictionary PropertyDescriptors { get; }

        #endregion

        #region Relations

        /// <summary>Registers this object with the form, which saves and undoes it.</summary>
        public ContainerControl ParentContainer
        {
            get { return _parentContainer; }
            set
            {
                _parentContainer = value;
                (value as StandardForm)?.BusinessObjects.Add(this);
            }
        }

        public ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>Add copies this object's key, and Save hands its new keys to this object.</summary>
        public BusinessLayer ParentBusinessObject
        {
            get { return _parentBusinessObject; }
            set
            {
                _parentBusinessObject?._children.Remove(this);
                _parentBusinessObject = value;
                _parentBusinessObject?._children.Add(this);
            }
        }

        #endregion

        #region Rows and navigation

        internal List<DataRow> VisibleRows
        {
            get { return _table.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted).ToList(); }
        }

        public int Count
        {
            get { return VisibleRows.Count; }
        }

        /// <summary>The current row, or null when there are no rows.</summary>
        public DataRow CurrentRow
        {
            get
            {
                List<DataRow> rows = VisibleRows;
                return rows.Count == 0 ? null : rows[_index];
            }
        }

        internal int CurrentRowIndex
        {
            get { return _index; }
        }

        public BusinessEditingState EditingState
        {
            get { return _editingState; }
        }

        internal bool IsDirty
        {
            get { return _table.GetChanges() != null; }
        }

        public bool MoveFirst()
        {
            return MoveTo(0);
        }

        public bool MovePrevious()
        {
            return MoveTo(_index - 1);
        }

        public bool MoveNext()
        {
            return MoveTo(_index + 1);
        }

        public bool MoveLast()
        {
            return MoveTo(Count - 1);
        }

        public bool SeekToPrimaryKey(object key)
        {
            return MoveTo(VisibleRows.FindIndex(row => Equals(row[PrimaryKeyFields[0]], key)));
        }

        /// <summary>After rows are removed, the current row is the nearest one left.</summary>
        private void KeepIndexInRange()
        {
            _index = Math.Max(0, Math.Min(_index, Count - 1));
        }

        private bool MoveTo(int index)
        {
            if (index < 0 || index >= Count)
                return false;
            _index = index;
            Navigated?.Invoke(new NavigatedEventArgs());
            OnBindingRefresh();
            return true;
        }

        #endregion

        #region Filling

        public void FillDataTable(string sql)
        {
            Fill(sql);
        }

        public void FillByParentPrimaryKey(object parentKey)
        {
            Fill("SELECT " + AllFieldNames + " FROM [" + TableName + "] WHERE [" + ParentRelationship.ForeignKeyField[0] + "] = @p0", parentKey);
        }

        private void Fill(string sql, params object[] values)
        {
            _table.Clear();
            using (DbConnection connection = ConnectionManager.Open(DataSourceKey))
            using (DbDataReader reader = Command(connection, null, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    DataRow row = _table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (_table.Columns.Contains(reader.GetName(i)))
                            row[reader.GetName(i)] = reader.GetValue(i);
                    _table.Rows.Add(row);
                }
            }
            _table.AcceptChanges();
            _index = 0;
            _undoRow = null;
            Navigated?.Invoke(new NavigatedEventArgs());
            OnBindingRefresh();
        }

        /// <summary>Removes every row; the database is not touched.</summary>
        public void Clear()
        {
            _table.Clear();
            _index = 0;
            _undoRow = null;
            OnBindingRefresh();
        }

        /// <summary>Clears this table and copies the other object's visible rows.</summary>
        public void CopyDataFrom(BusinessLayerBase source, BusinessCloneDataType cloneType)
        {
            _table.Clear();
            foreach (DataRow row in ((BusinessLayer)source).VisibleRows)
                _table.Rows.Add(row.ItemArray);
            _table.AcceptChanges();
            _index = 0;
            OnBindingRefresh();
        }

        #endregion

        #region Editing

        public void Add()
        {
            DataRow row = _table.NewRow();
            foreach (DataColumn column in _table.Columns)
                row[column] = column.DataType == typeof(string) ? "" : Activator.CreateInstance(column.DataType);
            row[PrimaryKeyFields[0]] = _nextTemporaryKey--;
            if (ParentRelationship != null && ParentBusinessObject != null && ParentBusinessObject.Count > 0)
                row[ParentRelationship.ForeignKeyField[0]] = ParentBusinessObject.CurrentRow[ParentRelationship.ParentPrimaryKeyField[0]];
            _table.Rows.Add(row);
            _index = VisibleRows.IndexOf(row);
            _undoRow = row;
            _undoState = DataRowState.Detached;
            SetDefaultValues?.Invoke();
            SetEditingState(BusinessEditingState.Adding);
            OnBindingRefresh();
        }

        public void Edit()
        {
            _undoRow = CurrentRow;
            _undoState = _undoRow.RowState;
            _undoValues = _undoRow.ItemArray;
            SetEditingState(BusinessEditingState.Editing);
        }

        /// <summary>
        /// CurrentRowOnly puts the row of the last Add or Edit back as it was before it; any other
        /// type rejects every pending change.
        /// </summary>
        public void Undo(BusinessUndoType undoType)
        {
            if (undoType != BusinessUndoType.CurrentRowOnly)
                _table.RejectChanges();
            else if (_undoRow != null && _undoRow.RowState != DataRowState.Detached)
            {
                if (_undoState == DataRowState.Detached)
                    _undoRow.Delete();
                else if (_undoState == DataRowState.Unchanged)
                    _undoRow.RejectChanges();
                else
                    _undoRow.ItemArray = _undoValues;
            }
            _undoRow = null;
            KeepIndexInRange();
            if (!IsDirty)
                SetEditingState(BusinessEditingState.Idle);
            OnBindingRefresh();
        }

        /// <summary>Marks the current row deleted; the next Save deletes it from the database.</summary>
        public void DeleteCurrentRow()
        {
            BeforeDelete?.Invoke(new BeforeDeleteEventArgs());
            CurrentRow.Delete();
            KeepIndexInRange();
            AfterDelete?.Invoke(new AfterDeleteEventArgs());
            Navigated?.Invoke(new NavigatedEventArgs());
            OnBindingRefresh();
        }

        private void SetEditingState(BusinessEditingState state)
        {
            if (state == _editingState)
                return;
            _editingState = state;
            if (state == BusinessEditingState.Idle)
                ShownBrokenRules.Clear();
            EditingStateChanged?.Invoke(new EditingStateChangedEventArgs());
            OnBindingRefresh();
        }

        internal void SetIdle()
        {
            SetEditingState(BusinessEditingState.Idle);
        }

        #endregion

        #region Rules

        /// <summary>The broken rules of the last check that was asked to show them.</summary>
        internal Dictionary<string, string> ShownBrokenRules { get; private set; } = new Dictionary<string, string>();

        /// <summary>Checks every added or changed row; stops on the first one with a broken rule.</summary>
        public bool CheckRules(bool showErrors)
        {
            int current = _index;
            List<DataRow> rows = VisibleRows;
            for (_index = 0; _index < rows.Count; _index++)
                if (rows[_index].RowState != DataRowState.Unchanged && !CheckRulesOnRow(showErrors))
                    return false;
            _index = current;
            return true;
        }

        public bool CheckRulesOnRow(bool showErrors)
        {
            _brokenRules.Clear();
            foreach (RequiredField field in RequiredFields)
                if (IsEmpty(CurrentRow[field.FieldName]))
                    AddBrokenRule(field.FieldName, field.FieldName + " is required.");
            CheckRulesOnCurrentRow?.Invoke(new CheckRulesEventArgs());
            if (showErrors)
            {
                ShownBrokenRules = new Dictionary<string, string>(_brokenRules);
                OnBindingRefresh();
            }
            return _brokenRules.Count == 0;
        }

        private static bool IsEmpty(object value)
        {
            if (value == DBNull.Value)
                return true;
            string text = value as string;
            return text != null ? text.Trim().Length == 0 : Convert.ToDecimal(value) == 0;
        }

        protected void AddBrokenRule(Enum Field, string ErrorMessage)
        {
            AddBrokenRule(Field.ToString(), ErrorMessage);
        }

        protected void AddBrokenRule(string FieldName, string ErrorMessage)
        {
            _brokenRules[FieldName] = ErrorMessage;
        }

        /// <summary>There are no message resources here, so the key is the message.</summary>
        protected void AddBrokenRuleByKey(Enum Field, string ErrorMessageKey)
        {
            AddBrokenRule(Field.ToString(), ErrorMessageKey);
        }

        protected void AddBrokenRuleByKey(string FieldName, string ErrorMessageKey)
        {
            AddBrokenRule(FieldName, ErrorMessageKey);
        }

        #endregion

        #region Saving

        /// <summary>Checks the rules, writes the pending changes and goes back to Idle.</summary>
        public bool Save()
        {
            if (!CheckRules(true))
                return false;
            SaveChanges();
            SetIdle();
            return true;
        }

        /// <summary>
        /// Writes inserts, updates and deletes in one transaction. An inserted row takes the key
        /// the database gives, and the child objects' rows follow it.
        /// </summary>
        internal void SaveChanges()
        {
            BeforeSave?.Invoke(new BeforeSaveUndoEventArgs());
            string key = PrimaryKeyFields[0];
            List<DataColumn> columns = _table.Columns.Cast<DataColumn>().Where(column => column.ColumnName != key).ToList();
            using (DbConnection connection = ConnectionManager.Open(DataSourceKey))
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                foreach (DataRow row in _table.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        Command(connection, transaction, "INSERT INTO [" + TableName + "] (" + string.Join(",", columns.Select(column => "[" + column.ColumnName + "]"))
                            + ") VALUES (" + string.Join(",", columns.Select((column, i) => "@p" + i)) + ")", columns.Select(column => row[column]).ToArray()).ExecuteNonQuery();
                        object temporaryKey = row[key];
                        row[key] = Command(connection, transaction, "SELECT last_insert_rowid()").ExecuteScalar();
                        foreach (BusinessLayer child in _children)
                            child.ReplaceForeignKey(temporaryKey, row[key]);
                    }
                    else if (row.RowState == DataRowState.Modified)
                        Command(connection, transaction, "UPDATE [" + TableName + "] SET " + string.Join(",", columns.Select((column, i) => "[" + column.ColumnName + "] = @p" + i))
                            + " WHERE [" + key + "] = @p" + columns.Count, columns.Select(column => row[column]).Concat(new[] { row[key] }).ToArray()).ExecuteNonQuery();
                    else if (row.RowState == DataRowState.Deleted)
                        Command(connection, transaction, "DELETE FROM [" + TableName + "] WHERE [" + key + "] = @p0", row[key, DataRowVersion.Original]).ExecuteNonQuery();
                }
                transaction.Commit();
            }
            _table.AcceptChanges();
            _undoRow = null;
            AfterSave?.Invoke(new AfterSaveUndoEventArgs());
            OnBindingRefresh();
        }

        private void ReplaceForeignKey(object temporaryKey, object key)
        {
            string field = ParentRelationship.ForeignKeyField[0];
            foreach (DataRow row in VisibleRows)
                if (Equals(row[field], temporaryKey))
                    row[field] = key;
        }

        private static DbCommand Command(DbConnection connection, DbTransaction transaction, string sql, params object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        #endregion

        #region Binding

        internal object GetFieldValue(string field)
        {
            return Count == 0 ? null : PropertyDescriptors[field].GetValue(this);
        }

        internal void SetFieldValue(string field, object value)
        {
            PropertyDescriptors[field].SetValue(this, value);
        }

        private void OnBindingRefresh()
        {
            BindingRefresh?.Invoke();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ParentBusinessObject = null;
            base.Dispose(disposing);
        }
    }
}
