/*
 * Maps the table TbLevelThree (schema dbo, database BDTesteStrataFrame) to a business object with
 * four columns and typed accessors for the current row. The static constructor builds the column
 * metadata once: field list, database types, lengths, native SQL types, the name-to-enum map and
 * the property descriptors. All instances share these through the override properties. Each
 * instance constructor calls InitializeComponent, which links the object to TbLevelTwoBO through
 * IdLevelTwo, marks two columns as required and attaches the event handlers. Data binding goes
 * through the nested descriptors to the typed properties, which read and write CurrentRow by
 * column name.
 */
namespace AppTesteStrataFrame {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    using MicroFour.StrataFrame;
    using MicroFour.StrataFrame.Data;
    using MicroFour.StrataFrame.Configuration;
    using MicroFour.StrataFrame.Messaging;
    using MicroFour.StrataFrame.Business;
    using MicroFour.StrataFrame.Authorization;
    using MicroFour.StrataFrame.Resources;
    using MicroFour.StrataFrame.Security;
    using MicroFour.StrataFrame.Application;
    using MicroFour.StrataFrame.UI.Windows.Forms;
    using MicroFour.StrataFrame.Exceptions;
    
    
    [Serializable()]
    public class TbLevelThreeBO : BusinessLayer {
        
        /// <summary>
        /// Filled once by the static constructor with the single key column IdLevelThree.
        /// PrimaryKeyFields returns this same array to every caller, so changing its contents
        /// changes it for all instances.
        /// </summary>
        private static string[] _PrimaryKeyFields;
        
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public TbLevelThreeBO() : 
                base() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Adds this object to the container before initialising it, so the container owns it and
        /// disposes it along with its other components. A null container throws at the Add call.
        /// </summary>
        public TbLevelThreeBO(System.ComponentModel.IContainer container) : 
                base() {
            container.Add(this);
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Used for deserialization. The base restores the state, then InitializeComponent runs, so
        /// a deserialized instance gets the same parent relationship, required fields and handlers
        /// as one built by the other constructors.
        /// </summary>
        protected TbLevelThreeBO(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Attached to CheckRulesOnCurrentRow in InitializeComponent and currently empty. Per-row
        /// checks added here can report failures through the AddBrokenRule and AddBrokenRuleByKey
        /// overloads below.
        /// </summary>
        private void TbLevelThreeBO_CheckRulesOnCurrentRow(CheckRulesEventArgs e) {
        }
        
        private void TbLevelThreeBO_SetDefaultValues() {
        }
        
        private void TbLevelThreeBO_AfterDelete(AfterDeleteEventArgs e) {
        }
        
        private void TbLevelThreeBO_AfterSave(MicroFour.StrataFrame.Data.AfterSaveUndoEventArgs e) {
        }
        
        private void TbLevelThreeBO_BeforeDelete(BeforeDeleteEventArgs e) {
        }
        
        private void TbLevelThreeBO_BeforeSave(MicroFour.StrataFrame.Data.BeforeSaveUndoEventArgs e) {
        }
        
        /// <summary>
        /// Frees components only on explicit disposal (disposing true), not from a finalizer. The
        /// base class is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (((disposing == true) 
                        && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once per instance from every constructor, so each handler is subscribed exactly
        /// once. The foreign key name comes from the enum's ToString, which gives "IdLevelTwo" and
        /// matches the column name. The parent key is written as a literal, so renaming that column
        /// in TbLevelTwoBO means changing it here too.
        /// </summary>
        private void InitializeComponent() {
            BusinessParentRelationship relationship1 = new BusinessParentRelationship();
            RequiredField requiredField1 = new RequiredField();
            RequiredField requiredField2 = new RequiredField();
            relationship1.ForeignKeyField = new string[] {
                    TbLevelThreeBO.TbLevelThreeBOFieldNames.IdLevelTwo.ToString()};
            relationship1.ParentBusinessObjectType = "AppTesteStrataFrame.TbLevelTwoBO";
            relationship1.ParentPrimaryKeyField = new string[] {
                    "IdLevelTwo"};
            this.ParentRelationship = relationship1;
            requiredField1.FieldName = TbLevelThreeBO.TbLevelThreeBOFieldNames.IdCounter.ToString();
            requiredField1.FieldType = SqlDbType.Int;
            requiredField2.FieldName = TbLevelThreeBO.TbLevelThreeBOFieldNames.NameLevelThree.ToString();
            requiredField2.FieldType = SqlDbType.Text;
            this.RequiredFields.AddRange(new RequiredField[] {
                    requiredField1,
                    requiredField2});
            this.CheckRulesOnCurrentRow += new CheckRulesOnCurrentRowEventHandler(this.TbLevelThreeBO_CheckRulesOnCurrentRow);
            this.AfterDelete += new AfterDeleteEventHandler(this.TbLevelThreeBO_AfterDelete);
            this.SetDefaultValues += new SetDefaultValuesEventHandler(this.TbLevelThreeBO_SetDefaultValues);
            this.AfterSave += new AfterSaveEventHandler(this.TbLevelThreeBO_AfterSave);
            this.BeforeDelete += new BeforeDeleteEventHandler(this.TbLevelThreeBO_BeforeDelete);
            this.BeforeSave += new BeforeSaveEventHandler(this.TbLevelThreeBO_BeforeSave);
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override MicroFour.StrataFrame.Business.RequiredFieldsCollection RequiredFields {
            // Hidden from the property grid and from designer code generation, so the required
            // fields set in InitializeComponent are not also written out by the designer.
            get {
                return base.RequiredFields;
            }
            set {
                base.RequiredFields = value;
            }
        }
        
        /// <summary>
        /// Hidden the same way as RequiredFields. Its value is the TbLevelTwoBO relationship built
        /// in InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override MicroFour.StrataFrame.Business.IBusinessParentRelationship ParentRelationship {
            get {
                return base.ParentRelationship;
            }
            set {
                base.ParentRelationship = value;
            }
        }
        
        /// <summary>
        /// Bracketed, comma-separated column list in the same order as CreateTableSchema and the
        /// enum values 0 to 3. Add or remove any column in all three places together.
        /// </summary>
        protected override string AllFieldNames {
            get {
                return "[IdLevelThree],[IdLevelTwo],[IdCounter],[NameLevelThree]";
            }
        }
        
        public override string Database {
            get {
                return "BDTesteStrataFrame";
            }
        }
        
        public override string[] PrimaryKeyFields {
            get {
                return _PrimaryKeyFields;
            }
        }
        
        public override string TableName {
            get {
                return "TbLevelThree";
            }
        }
        
        public override string TableSchema {
            get {
                return "dbo";
            }
        }
        
        /// <summary>
        /// The column types here (int, int, int, string) must match the casts in the typed
        /// properties and descriptors. Changing one without the others makes those casts throw.
        /// </summary>
        protected override DataColumn[] CreateTableSchema() {
            return new DataColumn[] {
                    new DataColumn("IdLevelThree", typeof(int)),
                    new DataColumn("IdLevelTwo", typeof(int)),
                    new DataColumn("IdCounter", typeof(int)),
                    new DataColumn("NameLevelThree", typeof(string))};
        }
        
        /// <summary>
        /// Lets callers name the failing field by enum value instead of by string. Each overload
        /// forwards straight to the base.
        /// </summary>
        protected void AddBrokenRule(TbLevelThreeBO.TbLevelThreeBOFieldNames Field, string ErrorMessage) {
            base.AddBrokenRule(Field, ErrorMessage);
        }
        
        protected void AddBrokenRule(string FieldName, string ErrorMessage) {
            base.AddBrokenRule(FieldName, ErrorMessage);
        }
        
        protected void AddBrokenRuleByKey(TbLevelThreeBO.TbLevelThreeBOFieldNames Field, string ErrorMessageKey) {
            base.AddBrokenRuleByKey(Field, ErrorMessageKey);
        }
        
        protected void AddBrokenRuleByKey(string FieldName, string ErrorMessageKey) {
            base.AddBrokenRuleByKey(FieldName, ErrorMessageKey);
        }

        /// <summary>
        /// Static metadata filled once in the static constructor and returned by the matching
        /// override properties, so all instances share these collections.
        /// </summary>
        private static List<string> _AllFieldsList;
        private static Dictionary<string, DbType> _FieldDbTypes;
        private static BusinessLayerFieldEnumDictionary _FieldEnums;
        private static Dictionary<string, int> _FieldLengths;
        private static Dictionary<string, int> _FieldNativeDbTypes;
        private static Dictionary<string, string> _FieldPermissionKeys;
        
        public override List<string> AllFieldsList {
            get {
                return _AllFieldsList;
            }
        }
        
        public override Dictionary<string, DbType> FieldDbTypes {
            get {
                return _FieldDbTypes;
            }
        }
        
        public override BusinessLayerFieldEnumDictionary FieldEnums {
            get {
                return _FieldEnums;
            }
        }
        
        public override Dictionary<string, int> FieldLengths {
            get {
                return _FieldLengths;
            }
        }
        
        public override Dictionary<string, int> FieldNativeDbTypes {
            get {
                return _FieldNativeDbTypes;
            }
        }
        
        public override Dictionary<string, string> FieldPermissionKeys {
            get {
                return _FieldPermissionKeys;
            }
        }
        
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("ID")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdLevelThree {
            get {
                // Unboxes straight to int. A DBNull in the column, for example on a row whose key
                // is not yet set, throws InvalidCastException.
                return ((int)(this.CurrentRow["IdLevelThree"]));
            }
            set {
                this.CurrentRow["IdLevelThree"] = value;
            }
        }
        
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("PK Level Two")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdLevelTwo {
            get {
                // Holds the parent key named in the relationship set by InitializeComponent. A
                // DBNull value makes the int cast throw.
                return ((int)(this.CurrentRow["IdLevelTwo"]));
            }
            set {
                this.CurrentRow["IdLevelTwo"] = value;
            }
        }
        
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdCounter {
            get {
                // IdCounter is a required field (SqlDbType.Int). A DBNull value still makes the
                // int cast throw.
                return ((int)(this.CurrentRow["IdCounter"]));
            }
            set {
                this.CurrentRow["IdCounter"] = value;
            }
        }
        
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("Name Level Three")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameLevelThree {
            get {
                // Casting DBNull to string throws InvalidCastException, so a NULL name fails here
                // instead of returning null.
                return ((string)(this.CurrentRow["NameLevelThree"]));
            }
            set {
                this.CurrentRow["NameLevelThree"] = value;
            }
        }
        
        public override System.Type GetFieldEnumType() {
            return typeof(TbLevelThreeBO.TbLevelThreeBOFieldNames);
        }
        
        /// <summary>
        /// Builds the args generic over TbLevelThreeBOFieldNames. OnCheckFieldSecurity depends on
        /// this when it casts the args back.
        /// </summary>
        protected override CheckFieldSecurityEventArgsBase CreateNewFieldSecurityEventArgs(Enum Field, string CustomField, string PermissionKey, PermissionInfo Perm) {
            return new CheckFieldSecurityEventArgs<TbLevelThreeBO.TbLevelThreeBOFieldNames>(Field, CustomField, PermissionKey, Perm);
        }
        
        public event CheckFieldSecurityEventHandler CheckFieldSecurity;
        
        /// <summary>
        /// Raises the event only when there are subscribers. The cast succeeds only for args
        /// created by CreateNewFieldSecurityEventArgs; any other args type throws
        /// InvalidCastException.
        /// </summary>
        protected override void OnCheckFieldSecurity(CheckFieldSecurityEventArgsBase e) {
            if ((this.CheckFieldSecurity != null)) {
                this.CheckFieldSecurity(this, ((CheckFieldSecurityEventArgs<TbLevelThreeBO.TbLevelThreeBOFieldNames>)(e)));
            }
        }
        
        /// <summary>
        /// Values 0 to 3 follow the column order of AllFieldNames. CUSTOM_FIELD (4) has no column
        /// and appears only in _FieldEnums.
        /// </summary>
        public enum TbLevelThreeBOFieldNames : int {
            
            IdLevelThree = 0,
            
            IdLevelTwo = 1,
            
            IdCounter = 2,
            
            NameLevelThree = 3,
            
            CUSTOM_FIELD = 4,
        }
        
        /// <summary>
        /// Runs once, before the type is first used, so every metadata collection is ready before
        /// any instance reads it.
        /// </summary>
        static TbLevelThreeBO() {
            _PrimaryKeyFields = new string[] {
                    "IdLevelThree"};

            // Starts false so that the first read of AreCustomDescriptorsEvaluated reports that
            // evaluation has not yet happened.
            _AreCustomDescriptorsEvaluated = false;
            _PropertyDescriptors = new PropertyDescriptorDictionary(9);
            _PropertyDescriptors.Add("IdLevelThree", new Field_IdLevelThree_Descriptor());
            _PropertyDescriptors.Add("IdLevelTwo", new Field_IdLevelTwo_Descriptor());
            _PropertyDescriptors.Add("IdCounter", new Field_IdCounter_Descriptor());
            _PropertyDescriptors.Add("NameLevelThree", new Field_NameLevelThree_Descriptor());            
            _ComponentType = typeof(TbLevelThreeBO);
            _AllFieldsList = new List<string>(4);
            _AllFieldsList.Add("IdLevelThree");
            _AllFieldsList.Add("IdLevelTwo");
            _AllFieldsList.Add("IdCounter");
            _AllFieldsList.Add("NameLevelThree");
            _FieldDbTypes = new Dictionary<string, DbType>(4);
            _FieldDbTypes.Add("IdLevelThree", DbType.Int32);
            _FieldDbTypes.Add("IdLevelTwo", DbType.Int32);
            _FieldDbTypes.Add("IdCounter", DbType.Int32);
            // AnsiString matches the non-Unicode VarChar native type given for this column below.
            _FieldDbTypes.Add("NameLevelThree", DbType.AnsiString);
            _FieldEnums = new BusinessLayerFieldEnumDictionary(5);
            _FieldEnums.Add("IdLevelThree", TbLevelThreeBO.TbLevelThreeBOFieldNames.IdLevelThree);
            _FieldEnums.Add("IdLevelTwo", TbLevelThreeBO.TbLevelThreeBOFieldNames.IdLevelTwo);
            _FieldEnums.Add("IdCounter", TbLevelThreeBO.TbLevelThreeBOFieldNames.IdCounter);
            _FieldEnums.Add("NameLevelThree", TbLevelThreeBO.TbLevelThreeBOFieldNames.NameLevelThree);
            // Lets the name "CUSTOM_FIELD" resolve to its enum value even though no column backs
            // it. That is why this map has five entries where the others have four.
            _FieldEnums.Add("CUSTOM_FIELD", TbLevelThreeBO.TbLevelThreeBOFieldNames.CUSTOM_FIELD);
            _FieldLengths = new Dictionary<string, int>(4);
            // The integer columns get 4, the size in bytes of an SQL int.
            _FieldLengths.Add("IdLevelThree", 4);
            _FieldLengths.Add("IdLevelTwo", 4);
            _FieldLengths.Add("IdCounter", 4);
            // The NameLevelThree column holds up to 20 characters.
            _FieldLengths.Add("NameLevelThree", 20);
            _FieldNativeDbTypes = new Dictionary<string, int>(4);
            _FieldNativeDbTypes.Add("IdLevelThree", (int)SqlDbType.Int);
            _FieldNativeDbTypes.Add("IdLevelTwo", (int)SqlDbType.Int);
            _FieldNativeDbTypes.Add("IdCounter", (int)SqlDbType.Int);
            _FieldNativeDbTypes.Add("NameLevelThree", (int)SqlDbType.VarChar);
            // Left empty, so no field has a permission key.
            _FieldPermissionKeys = new Dictionary<string, string>(4);
        }

        
        private static bool _AreCustomDescriptorsEvaluated;
        private static PropertyDescriptorDictionary _PropertyDescriptors;
        private static Type _ComponentType;
        
        protected override bool AreCustomDescriptorsEvaluated {
            get {
                // Returns the previous value and sets the flag to true. Because the flag is
                // static, the first read from any instance returns false and every later read
                // returns true.
                bool OldValue = _AreCustomDescriptorsEvaluated;
                _AreCustomDescriptorsEvaluated = true;
                return OldValue;	
            }
        }

        protected override PropertyDescriptorDictionary PropertyDescriptors {
            get {
                return _PropertyDescriptors;
            }
        }

        /// <summary>
        /// Gives data binding access to IdLevelThree. GetValue casts the component to
        /// TbLevelThreeBO, so another object type throws. SetValue unboxes Value to int, so a null
        /// or non-int value throws.
        /// </summary>
        private class Field_IdLevelThree_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_IdLevelThree_Descriptor() : base("IdLevelThree") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelThreeBO)(component)).IdLevelThree;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelThreeBO)(component)).IdLevelThree = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    // Every descriptor returns the shared type set in the static constructor.
                    return TbLevelThreeBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Works like the IdLevelThree descriptor for the parent key column IdLevelTwo, including
        /// the int unboxing in SetValue.
        /// </summary>
        private class Field_IdLevelTwo_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_IdLevelTwo_Descriptor() : base("IdLevelTwo") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelThreeBO)(component)).IdLevelTwo;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelThreeBO)(component)).IdLevelTwo = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelThreeBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Works like the other int descriptors for IdCounter. A null or non-int Value throws in
        /// SetValue.
        /// </summary>
        private class Field_IdCounter_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_IdCounter_Descriptor() : base("IdCounter") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelThreeBO)(component)).IdCounter;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelThreeBO)(component)).IdCounter = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelThreeBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Unlike the int descriptors, SetValue passes a null Value through, because the string
        /// cast accepts null. The next read of the property still throws if that value reaches the
        /// row as DBNull.
        /// </summary>
        private class Field_NameLevelThree_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(string);
            
            public Field_NameLevelThree_Descriptor() : base("NameLevelThree") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelThreeBO)(component)).NameLevelThree;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelThreeBO)(component)).NameLevelThree = ((string)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelThreeBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Signature of CheckFieldSecurity. It carries args typed to this object's field enum, so
        /// handlers can switch on TbLevelThreeBOFieldNames directly.
        /// </summary>
        public delegate void CheckFieldSecurityEventHandler(object sender, CheckFieldSecurityEventArgs<TbLevelThreeBO.TbLevelThreeBOFieldNames> e);
    }
}
