/*
 * Maps rows of dbo.TbLevelTwo in BDTesteStrataFrame to a business object whose typed properties
 * read and write the matching columns of CurrentRow. Column metadata (field list, DB types,
 * lengths, native SQL types and the name-to-enum map) lives in statics that the static constructor
 * fills once, and the overriding properties return those same collections to every instance. Every
 * constructor runs InitializeComponent, which links the object to TbLevelOneBO through IdLevelOne,
 * marks NameLevelTwo required and attaches the handlers. The four nested descriptors, registered
 * by column name, send reflective gets and sets through the typed properties. Field security
 * events are raised with arguments typed on TbLevelTwoBOFieldNames.
 */
namespace AppTesteStrataFrame {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    using MicroFour.StrataFrame.Business;
    using MicroFour.StrataFrame.Security;
    using MicroFour.StrataFrame.UI.Windows.Forms;
    
    
    /// <summary>
    /// Business object for the TbLevelTwo table, the children of TbLevelOne. The parent link,
    /// required field and handlers are set per instance in InitializeComponent, while the column
    /// lookup tables are statics filled once by the static constructor.
    /// </summary>
    [Serializable()]
    public class TbLevelTwoBO : BusinessLayer {
        
        /// <summary>
        /// Holds one key, IdLevelTwo, and is the same array instance for every object, so changing
        /// an element changes the key for all instances.
        /// </summary>
        private static string[] _PrimaryKeyFields;
        
        private System.ComponentModel.IContainer components = null;
        
        public TbLevelTwoBO() : 
                base() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Adds this object to the container before InitializeComponent, so the container disposes
        /// it with its other components; a null container throws NullReferenceException at the Add.
        /// </summary>
        public TbLevelTwoBO(System.ComponentModel.IContainer container) : 
                base() {
            container.Add(this);
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Runs InitializeComponent after the base deserialization constructor, so a deserialized
        /// object gets the same parent link, required field and handlers as a new one.
        /// </summary>
        protected TbLevelTwoBO(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            this.InitializeComponent();
        }
        
        private void TbLevelTwoBO_CheckRulesOnCurrentRow(CheckRulesEventArgs e) {
        }
        
        private void TbLevelTwoBO_SetDefaultValues() {
        }
        
        private void TbLevelTwoBO_AfterDelete(AfterDeleteEventArgs e) {
        }
        
        private void TbLevelTwoBO_AfterSave(MicroFour.StrataFrame.Data.AfterSaveUndoEventArgs e) {
        }
        
        private void TbLevelTwoBO_BeforeDelete(BeforeDeleteEventArgs e) {
        }
        
        private void TbLevelTwoBO_BeforeSave(MicroFour.StrataFrame.Data.BeforeSaveUndoEventArgs e) {
        }
        
        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true);
        /// base.Dispose runs on both paths, so the base cleanup is never skipped.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (((disposing == true) 
                        && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parent is TbLevelOneBO, joined by IdLevelOne. Only the name is marked required.
        /// </summary>
        private void InitializeComponent() {
            BusinessParentRelationship relationship1 = new BusinessParentRelationship();
            RequiredField requiredField1 = new RequiredField();
            relationship1.ForeignKeyField = new string[] {
                    TbLevelTwoBO.TbLevelTwoBOFieldNames.IdLevelOne.ToString()};
            relationship1.ParentBusinessObjectType = "AppTesteStrataFrame.TbLevelOneBO";
            relationship1.ParentPrimaryKeyField = new string[] {
                    "IdLevelOne"};
            this.ParentRelationship = relationship1;
            requiredField1.FieldName = TbLevelTwoBO.TbLevelTwoBOFieldNames.NameLevelTwo.ToString();
            requiredField1.FieldType = SqlDbType.Text;
            this.RequiredFields.AddRange(new RequiredField[] {
                    requiredField1});
            this.CheckRulesOnCurrentRow += new CheckRulesOnCurrentRowEventHandler(this.TbLevelTwoBO_CheckRulesOnCurrentRow);
            this.AfterDelete += new AfterDeleteEventHandler(this.TbLevelTwoBO_AfterDelete);
            this.SetDefaultValues += new SetDefaultValuesEventHandler(this.TbLevelTwoBO_SetDefaultValues);
            this.AfterSave += new AfterSaveEventHandler(this.TbLevelTwoBO_AfterSave);
            this.BeforeDelete += new BeforeDeleteEventHandler(this.TbLevelTwoBO_BeforeDelete);
            this.BeforeSave += new BeforeSaveEventHandler(this.TbLevelTwoBO_BeforeSave);
        }
        
        /// <summary>
        /// Forwards to the base unchanged. Hidden serialization keeps the designer from writing
        /// this collection into generated code, so InitializeComponent alone fills it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override MicroFour.StrataFrame.Business.RequiredFieldsCollection RequiredFields {
            get {
                return base.RequiredFields;
            }
            set {
                base.RequiredFields = value;
            }
        }
        
        /// <summary>
        /// Forwards to the base unchanged; like RequiredFields, it is hidden from the property grid
        /// and from designer serialization, so its value comes only from InitializeComponent.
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
        /// The order here matches CreateTableSchema, _AllFieldsList and the enum values 0 to 3.
        /// Adding or renaming a column means changing all of them together.
        /// </summary>
        protected override string AllFieldNames {
            get {
                return "[IdLevelTwo],[IdLevelOne],[NameLevelTwo],[Qtde]";
            }
        }
        
        /// <summary>
        /// Together with TableSchema and TableName, this places the table as dbo.TbLevelTwo inside
        /// BDTesteStrataFrame.
        /// </summary>
        public override string Database {
            get {
                return "BDTesteStrataFrame";
            }
        }
        
        /// <summary>
        /// Returns the shared static array itself, not a copy.
        /// </summary>
        public override string[] PrimaryKeyFields {
            get {
                return _PrimaryKeyFields;
            }
        }
        
        public override string TableName {
            get {
                return "TbLevelTwo";
            }
        }
        
        public override string TableSchema {
            get {
                return "dbo";
            }
        }
        
        /// <summary>
        /// IdLevelOne is the column the parent relationship points at.
        /// </summary>
        protected override DataColumn[] CreateTableSchema() {
            // Builds new DataColumn objects on each call, because a DataColumn can belong to only
            // one DataTable. The CLR types agree with FieldDbTypes: int for Int32 and string for
            // AnsiString.
            return new DataColumn[] {
                    new DataColumn("IdLevelTwo", typeof(int)),
                    new DataColumn("IdLevelOne", typeof(int)),
                    new DataColumn("NameLevelTwo", typeof(string)),
                    new DataColumn("Qtde", typeof(int))};
        }
        
        /// <summary>
        /// Lets rule handlers name the field with TbLevelTwoBOFieldNames instead of a string. The
        /// enum value is passed to the base unchanged.
        /// </summary>
        protected void AddBrokenRule(TbLevelTwoBO.TbLevelTwoBOFieldNames Field, string ErrorMessage) {
            base.AddBrokenRule(Field, ErrorMessage);
        }
        
        /// <summary>
        /// Accepts any field name, including one that is not in the enum, and passes it to the base
        /// unchanged.
        /// </summary>
        protected void AddBrokenRule(string FieldName, string ErrorMessage) {
            base.AddBrokenRule(FieldName, ErrorMessage);
        }
        
        /// <summary>
        /// Takes a message key rather than message text; both key overloads forward unchanged to
        /// the base.
        /// </summary>
        protected void AddBrokenRuleByKey(TbLevelTwoBO.TbLevelTwoBOFieldNames Field, string ErrorMessageKey) {
            base.AddBrokenRuleByKey(Field, ErrorMessageKey);
        }
        
        protected void AddBrokenRuleByKey(string FieldName, string ErrorMessageKey) {
            base.AddBrokenRuleByKey(FieldName, ErrorMessageKey);
        }

        /// <summary>
        /// These statics are filled once by the static constructor and returned as they are by the
        /// overrides below, so a change made through any instance is seen by all of them.
        /// </summary>
        private static List<string> _AllFieldsList;
        private static Dictionary<string, DbType> _FieldDbTypes;
        private static BusinessLayerFieldEnumDictionary _FieldEnums;
        private static Dictionary<string, int> _FieldLengths;
        private static Dictionary<string, int> _FieldNativeDbTypes;
        /// <summary>
        /// The static constructor creates this empty and adds nothing, so no field has a permission
        /// key.
        /// </summary>
        private static Dictionary<string, string> _FieldPermissionKeys;
        
        /// <summary>
        /// Like the five overrides after it, this returns the shared static collection directly.
        /// </summary>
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
        
        /// <summary>
        /// The getter unboxes the column value to int, so a DBNull value throws
        /// InvalidCastException, and a null CurrentRow throws NullReferenceException. The setter
        /// writes into the current row only.
        /// </summary>
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("ID")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdLevelTwo {
            get {
                return ((int)(this.CurrentRow["IdLevelTwo"]));
            }
            set {
                this.CurrentRow["IdLevelTwo"] = value;
            }
        }
        
        /// <summary>
        /// Holds the parent's IdLevelOne. It is the foreign key named in the parent relationship,
        /// and it follows the same DBNull and null-row rules as IdLevelTwo.
        /// </summary>
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("PK Level One")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IdLevelOne {
            get {
                return ((int)(this.CurrentRow["IdLevelOne"]));
            }
            set {
                this.CurrentRow["IdLevelOne"] = value;
            }
        }
        
        /// <summary>
        /// The cast to string throws InvalidCastException when the column holds DBNull. The setter
        /// does not enforce the length of 20 recorded in _FieldLengths.
        /// </summary>
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("Name Level Two")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NameLevelTwo {
            get {
                return ((string)(this.CurrentRow["NameLevelTwo"]));
            }
            set {
                this.CurrentRow["NameLevelTwo"] = value;
            }
        }
        
        /// <summary>
        /// An int column with the same DBNull and null-row behaviour as IdLevelTwo.
        /// </summary>
        [Browsable(false)]
        [BusinessFieldDisplayInEditorAttribute()]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Qtde {
            get {
                return ((int)(this.CurrentRow["Qtde"]));
            }
            set {
                this.CurrentRow["Qtde"] = value;
            }
        }
        
        /// <summary>
        /// Members 0 to 3 of this enum name the columns in column order. CUSTOM_FIELD has no
        /// column.
        /// </summary>
        public override System.Type GetFieldEnumType() {
            return typeof(TbLevelTwoBO.TbLevelTwoBOFieldNames);
        }
        
        /// <summary>
        /// Wraps the arguments in args typed on this class's enum. OnCheckFieldSecurity casts back
        /// to exactly this type, so the two methods must change together or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override CheckFieldSecurityEventArgsBase CreateNewFieldSecurityEventArgs(Enum Field, string CustomField, string PermissionKey, PermissionInfo Perm) {
            return new CheckFieldSecurityEventArgs<TbLevelTwoBO.TbLevelTwoBOFieldNames>(Field, CustomField, PermissionKey, Perm);
        }
        
        public event CheckFieldSecurityEventHandler CheckFieldSecurity;
        
        /// <summary>
        /// Raises the event only when a handler is attached, with this object as sender. The cast
        /// assumes that e came from CreateNewFieldSecurityEventArgs above.
        /// </summary>
        protected override void OnCheckFieldSecurity(CheckFieldSecurityEventArgsBase e) {
            if ((this.CheckFieldSecurity != null)) {
                this.CheckFieldSecurity(this, ((CheckFieldSecurityEventArgs<TbLevelTwoBO.TbLevelTwoBOFieldNames>)(e)));
            }
        }
        
        /// <summary>
        /// CUSTOM_FIELD = 4 sits after the four real columns. Its only entry is in _FieldEnums; it
        /// has no descriptor, DB type, length or native type.
        /// </summary>
        public enum TbLevelTwoBOFieldNames : int {
            
            IdLevelTwo = 0,
            
            IdLevelOne = 1,
            
            NameLevelTwo = 2,
            
            Qtde = 3,
            
            CUSTOM_FIELD = 4,
        }
        
        /// <summary>
        /// The runtime runs this once, before the type is first used, so every instance shares what
        /// it builds. Each per-column map gets a capacity of 4, one per column, and _FieldEnums
        /// gets 5 because CUSTOM_FIELD is added too.
        /// </summary>
        static TbLevelTwoBO() {
            _PrimaryKeyFields = new string[] {
                    "IdLevelTwo"};

            // Starting at false means the first read of AreCustomDescriptorsEvaluated returns
            // false.
            _AreCustomDescriptorsEvaluated = false;
            _PropertyDescriptors = new PropertyDescriptorDictionary(9);
            _PropertyDescriptors.Add("IdLevelTwo", new Field_IdLevelTwo_Descriptor());
            _PropertyDescriptors.Add("IdLevelOne", new Field_IdLevelOne_Descriptor());
            _PropertyDescriptors.Add("NameLevelTwo", new Field_NameLevelTwo_Descriptor());
            _PropertyDescriptors.Add("Qtde", new Field_Qtde_Descriptor());
            // Every nested descriptor returns this from ComponentType.
            _ComponentType = typeof(TbLevelTwoBO);
            _AllFieldsList = new List<string>(4);
            _AllFieldsList.Add("IdLevelTwo");
            _AllFieldsList.Add("IdLevelOne");
            _AllFieldsList.Add("NameLevelTwo");
            _AllFieldsList.Add("Qtde");
            _FieldDbTypes = new Dictionary<string, DbType>(4);
            _FieldDbTypes.Add("IdLevelTwo", DbType.Int32);
            _FieldDbTypes.Add("IdLevelOne", DbType.Int32);
            // AnsiString is non-Unicode text, which matches the VarChar native type given for
            // NameLevelTwo below.
            _FieldDbTypes.Add("NameLevelTwo", DbType.AnsiString);
            _FieldDbTypes.Add("Qtde", DbType.Int32);
            _FieldEnums = new BusinessLayerFieldEnumDictionary(5);
            _FieldEnums.Add("IdLevelTwo", TbLevelTwoBO.TbLevelTwoBOFieldNames.IdLevelTwo);
            _FieldEnums.Add("IdLevelOne", TbLevelTwoBO.TbLevelTwoBOFieldNames.IdLevelOne);
            _FieldEnums.Add("NameLevelTwo", TbLevelTwoBO.TbLevelTwoBOFieldNames.NameLevelTwo);
            _FieldEnums.Add("Qtde", TbLevelTwoBO.TbLevelTwoBOFieldNames.Qtde);
            _FieldEnums.Add("CUSTOM_FIELD", TbLevelTwoBO.TbLevelTwoBOFieldNames.CUSTOM_FIELD);
            _FieldLengths = new Dictionary<string, int>(4);
            // The int columns record 4, the size of an Int32. NameLevelTwo records 20, its VarChar
            // size.
            _FieldLengths.Add("IdLevelTwo", 4);
            _FieldLengths.Add("IdLevelOne", 4);
            _FieldLengths.Add("NameLevelTwo", 20);
            _FieldLengths.Add("Qtde", 4);
            _FieldNativeDbTypes = new Dictionary<string, int>(4);
            // Each entry stores the int value of a SqlDbType member, so a reader casts it back to
            // SqlDbType to get the member.
            _FieldNativeDbTypes.Add("IdLevelTwo", (int)SqlDbType.Int);
            _FieldNativeDbTypes.Add("IdLevelOne", (int)SqlDbType.Int);
            _FieldNativeDbTypes.Add("NameLevelTwo", (int)SqlDbType.VarChar);
            _FieldNativeDbTypes.Add("Qtde", (int)SqlDbType.Int);
            _FieldPermissionKeys = new Dictionary<string, string>(4);
        }

        
        /// <summary>
        /// Written by the static constructor; _AreCustomDescriptorsEvaluated is also set to true on
        /// its first read through the property below.
        /// </summary>
        private static bool _AreCustomDescriptorsEvaluated;
        private static PropertyDescriptorDictionary _PropertyDescriptors;
        private static Type _ComponentType;
        
        /// <summary>
        /// A read that also writes: it returns the old value and then sets the flag to true. Across
        /// all instances the first read gives false and every later read gives true, so even an
        /// inspection such as a debugger watch uses up the single false.
        /// </summary>
        protected override bool AreCustomDescriptorsEvaluated {
            get {
                bool OldValue = _AreCustomDescriptorsEvaluated;
                _AreCustomDescriptorsEvaluated = true;
                return OldValue;	
            }
        }

        /// <summary>
        /// The shared dictionary of the four descriptors, keyed by column name.
        /// </summary>
        protected override PropertyDescriptorDictionary PropertyDescriptors {
            get {
                return _PropertyDescriptors;
            }
        }

        /// <summary>
        /// GetValue and SetValue cast the component to TbLevelTwoBO and go through the typed
        /// property, so they act on the current row. Any other component type throws
        /// InvalidCastException, and SetValue unboxes to int, so a null or a boxed long throws too.
        /// </summary>
        private class Field_IdLevelTwo_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_IdLevelTwo_Descriptor() : base("IdLevelTwo") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelTwoBO)(component)).IdLevelTwo;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelTwoBO)(component)).IdLevelTwo = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelTwoBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Follows the IdLevelTwo descriptor: the same casts and exceptions, routed through the
        /// IdLevelOne property.
        /// </summary>
        private class Field_IdLevelOne_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_IdLevelOne_Descriptor() : base("IdLevelOne") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelTwoBO)(component)).IdLevelOne;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelTwoBO)(component)).IdLevelOne = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelTwoBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Unlike the int descriptors, SetValue's cast to string accepts null without throwing, and
        /// passes it to the NameLevelTwo setter.
        /// </summary>
        private class Field_NameLevelTwo_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(string);
            
            public Field_NameLevelTwo_Descriptor() : base("NameLevelTwo") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelTwoBO)(component)).NameLevelTwo;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelTwoBO)(component)).NameLevelTwo = ((string)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelTwoBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// Follows the IdLevelTwo descriptor: the same casts and the same int unboxing in SetValue,
        /// routed through Qtde.
        /// </summary>
        private class Field_Qtde_Descriptor : FieldPropertyDescriptor {
            private Type _PropertyType = typeof(int);
            
            public Field_Qtde_Descriptor() : base("Qtde") {
            }
            
            public override System.Object GetValue(System.Object component) {
                return ((TbLevelTwoBO)(component)).Qtde;
            }
            
            public override void SetValue(System.Object component, System.Object Value) {
                ((TbLevelTwoBO)(component)).Qtde = ((int)(Value));
            }
            
            public override System.Type PropertyType {
                get {
                    return _PropertyType;
                }
            }

            public override System.Type ComponentType {
                get {
                    return TbLevelTwoBO._ComponentType;
                }
            }
        }
        
        /// <summary>
        /// The args are typed on this class's enum, so a handler can switch on
        /// TbLevelTwoBOFieldNames without casting.
        /// </summary>
        public delegate void CheckFieldSecurityEventHandler(object sender, CheckFieldSecurityEventArgs<TbLevelTwoBO.TbLevelTwoBOFieldNames> e);
    }
}
