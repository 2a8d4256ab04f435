using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.Security;
using MicroFour.StrataFrame.UI.Windows.Forms;

namespace AppTesteStrataFrame
{
    [Serializable]
    public class TbCounterBO : BusinessLayer
    {
		/// <summary>
		/// Static and returned by reference from PrimaryKeyFields. Changing an element changes the
		/// key for every instance.
		/// </summary>
		private static string[] _PrimaryKeyFields = new string[] {"IdCounter"};
        public TbCounterBO()
            : base()
        {
            InitializeComponent();
        }

        public TbCounterBO(IContainer container)
        {
            // Adding the object to the container means the container disposes it along with its
            // other components.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Deserialization constructor required by the Serializable pattern. It calls
        /// InitializeComponent so a deserialized instance gets the same components and rule and
        /// default handlers as one built with new.
        /// </summary>
        protected TbCounterBO(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitializeComponent();
        }

        public void FillAll()
        {
            // Loads every row with no filter. The returned columns must fit the schema built by
            // CreateTableSchema.
            FillDataTable("SELECT * FROM TbCounter");
        }

        /// <summary>
        /// Code added here will get executed for each row that has been modified whenever CheckRules() or FillDataTable() 
        /// have been called.  You write rule checking code and add broken rules using AddBrokenRuleByKey() 
        /// and AddBrokenRule() methods.
        /// 
        /// e.RowIndex - the index within BusinessTable that identifies the current row being operated upon
        /// </summary>
        private void TbCounterBO_CheckRulesOnCurrentRow(CheckRulesEventArgs e)
        {
        }

        /// <summary>
        /// Code added here will get executed for each row that gets added (via AddNewRow) before any other column has been set.
        /// Ideal for setting default values.
        /// NOTE:  the AddNewRow() method will trigger numerous events including that triggered by this code.  You must ensure 
        /// that there is no conflict when (for example) assigning a serial key value, since the secondary events may also try to 
        /// take action.
        /// </summary>
        private void TbCounterBO_SetDefaultValues()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The components field may still be null if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last so the base releases its own resources after the owned components are
            // gone.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckRulesOnCurrentRow += new AppTesteStrataFrame.TbCounterBO.CheckRulesOnCurrentRowEventHandler(this.TbCounterBO_CheckRulesOnCurrentRow);
            this.SetDefaultValues += new AppTesteStrataFrame.TbCounterBO.SetDefaultValuesEventHandler(this.TbCounterBO_SetDefaultValues);
        }

        /// <summary>
        /// Returns a reference to the RequiredFieldsCollection containing the required fields for this class
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override RequiredFieldsCollection RequiredFields
        {
            // Only forwards to the base. The attributes on the declaration hide this property from
            // the designer and the property grid.
            get
            {
                return base.RequiredFields;
            }
            set
            {
                base.RequiredFields = value;
            }
        }

        /// <summary>
        /// Returns a reference to the IBusinessParentRelationship instance containing the parent relationships for this class
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override IBusinessParentRelationship ParentRelationship
        {
            // Only forwards to the base. The attributes on the declaration hide this property from
            // the designer and the property grid.
            get
            {
                return base.ParentRelationship;
            }
            set
            {
                base.ParentRelationship = value;
            }
        }

        #endregion Component Designer generated code

		/// <summary>
		/// Returns the names of all the fields in this table as a comma-delimited string
		/// </summary>
        protected override System.String AllFieldNames
        {
            get
            {
                // Bracketed names in the same order as the schema columns.
                return "[IdCounter],[Qtde]";
            }
        }

        /// <summary>
        /// Returns the database to which this BusinessLayer has been mapped
        /// </summary>
        public override string Database
        {
            get
            {
                return "BDTesteStrataFrame";
            }
        }

        /// <summary>
        /// Returns A string array of field names that comprise the primary key of the table to which this BusinessLayer has been mapped.
        /// </summary>
        public override string[] PrimaryKeyFields
        {
            get
            {
                return _PrimaryKeyFields;
            }
        }

        /// <summary>
        /// Returns the name of the table to which this BusinessLayer has been mapped
        /// </summary>
        public override string TableName
        {
            get
            {
                return "TbCounter";
            }
        }

        /// <summary>
        /// Returns the schema of the table to which this BusinessLayer has been mapped
        /// </summary>
        public override string TableSchema
        {
			get
            {
                return "dbo";
            }
		}

        /// <summary>
        /// Override CreateTableSchema() with code that creates a DataTable containing the columns required by your BusinessLayer
        /// </summary>
        protected override DataColumn[] CreateTableSchema()
        {
            // Column names and types must match AllFieldNames, _FieldDbTypes and the typed
            // properties, which unbox to Int32.
            DataColumn[] dataColumns = new DataColumn[2];

            dataColumns[0] = new DataColumn("IdCounter", typeof(System.Int32));
            dataColumns[1] = new DataColumn("Qtde", typeof(System.Int32));

            return dataColumns;
        }

        /// <summary>
        /// An enumeration of field names in the TbCounter table
        /// </summary>
        public enum TbCounterBOFieldNames
        {
            IdCounter,
            Qtde,
            /// <summary>
            /// Not a column. It appears only in the enum and in the field enum dictionary, never in
            /// the schema or the field list.
            /// </summary>
            CUSTOM_FIELD
        }

        /// <summary>
        /// Add a broken rule using the field name and error message provided
        /// </summary>
        /// <param name="Field">The name of the field in an enum of type FieldNames for the BusinessLayer that caused the rule to be "broken"</param>
        /// <param name="ErrorMessage">The message that will be displayed to the end user indicating the error that occurred</param>
        protected void AddBrokenRule(TbCounterBOFieldNames Field, System.String ErrorMessage)
        {
            base.AddBrokenRule(Field, ErrorMessage);
        }

        /// <summary>
        /// Add a broken rule using the field name and error message provided
        /// </summary>
        /// <param name="Field">The name of the field that caused the "broken"</param>
        /// <param name="ErrorMessage">The message that will be displayed to the end user indicating the error that occurred</param>
        protected void AddBrokenRule(System.String FieldName, System.String ErrorMessage)
        {
            base.AddBrokenRule(FieldName, ErrorMessage);
        }

        /// <summary>
        /// Add a broken rule using the Field name and a key identifying an error message in the string resources file
        /// </summary>
        /// <param name="FieldName">The name of the field in an enum of type FieldNames for the BusinessLayer that caused the rule to be "broken"</param>
        /// <param name="ErrorMessageKey">The key identifying an error message in the string resources file</param>
        protected void AddBrokenRuleByKey(TbCounterBOFieldNames Field, System.String ErrorMessageKey)
        {
            base.AddBrokenRuleByKey(Field, ErrorMessageKey);
        }

        /// <summary>
        /// Add a broken rule using the Field name and a key identifying an error message in the string resources file
        /// </summary>
        /// <param name="FieldName">The name of the field that caused the "broken"</param>
        /// <param name="ErrorMessageKey">The key identifying an error message in the string resources file</param>
        protected void AddBrokenRuleByKey(System.String FieldName, System.String ErrorMessageKey)
        {
            base.AddBrokenRuleByKey(FieldName, ErrorMessageKey);
        }

		/// <summary>
		/// Returns a List of field names (as strings) contained in this BusinessLayer
		/// </summary>
		public override List<string> AllFieldsList
        {
			get
            {
				return _AllFieldsList;
			}
		}	

		/// <summary>
		/// Returns a Dictionary of field names (as keys) and their .Net System.Data.DbType enum equivalents (as values)
		/// </summary>
		public override Dictionary<string, System.Data.DbType> FieldDbTypes
		{
			get
			{
				return _FieldDbTypes;
			}
		}	

		/// <summary>
		/// Returns a Dictionary of field names (as keys) and their field name enum equivalents (as values)
		/// </summary>
		public override BusinessLayerFieldEnumDictionary FieldEnums
		{
			get
			{
				return _FieldEnums;
			}
		}	

		/// <summary>
		/// Returns a Dictionary of field names (as keys) and their field lengths (as values)
		/// </summary>
		public override Dictionary<string, int> FieldLengths
		{
			get
			{
				return _FieldLengths;
			}
		}	

		/// <summary>
		/// Returns a Dictionary of field names (as keys) and their native SQL Server system datatype numbers(from the sysobjects table - passed as values)
		/// </summary>
		public override Dictionary<string, int> FieldNativeDbTypes
		{
			get
			{
				return _FieldNativeDbTypes;
			}
		}	

		/// <summary>
		/// Returns a Dictionary of field names (as keys) and their associated permission keys (as values)
		/// </summary>
		public override Dictionary<string, string> FieldPermissionKeys
		{
			get
			{
				return _FieldPermissionKeys;
			}
		}	
		
        /// <summary>
		/// ID TbLevelThree
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[BusinessFieldDisplayInEditor()]
        [Description("ID TbLevelThree")]
		public int IdCounter
		{
			get
			{
				// Unboxing to Int32 throws InvalidCastException if the column holds DBNull, such
				// as a new row before a value is set.
				return (System.Int32)CurrentRow["IdCounter"];
			}
			set
			{
				CurrentRow["IdCounter"] = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BusinessFieldDisplayInEditor()]
        [Browsable(false)]
		[Description("")]
		public int Qtde
		{
			get
			{
				// Unboxing to Int32 throws InvalidCastException if the column holds DBNull.
				return (System.Int32)CurrentRow["Qtde"];
			}
			set
			{
				CurrentRow["Qtde"] = value;
			}
		}

        /// <summary>
        /// Returns the System.Type value for the enum containing field names in this class.  Used internally for security checking, among other things.
        /// </summary>
        public override System.Type GetFieldEnumType()
        {
            return typeof(TbCounterBOFieldNames);
        }

        /// <summary>
        /// Creates a new CheckFieldSecurityEventsArgs class containing a TbCounterBOFieldNames enum field.
        /// </summary>
        protected override CheckFieldSecurityEventArgsBase CreateNewFieldSecurityEventArgs(System.Enum Field, System.String CustomField, System.String PermissionKey, PermissionInfo Perm)
        {
            // Builds the generic TbCounterBOFieldNames args type that OnCheckFieldSecurity casts
            // back to.
            return new CheckFieldSecurityEventArgs<TbCounterBOFieldNames>(Field, CustomField, PermissionKey, Perm);
        }

        /// <summary>
        /// The delegate that defines the code to be executed whenever CheckFieldSecurity passing a TbCounterBOFieldNames
        /// enum field is raised.
        /// </summary>
        public delegate void CheckFieldSecurityEventHandler(object sender, CheckFieldSecurityEventArgs<TbCounterBOFieldNames> e);

        /// <summary>
        /// The instance of CheckFieldSecurityEventHandler to which events will fire whenever OnCheckFieldSecurity()
        /// is called.
        /// </summary>
        public event CheckFieldSecurityEventHandler CheckFieldSecurity;

        /// <summary>
        /// Called (when the CheckFieldSecurity event is raised, if implemented) for each field when populating the table using the FillDataTable() method.
        /// You may subscribe to the CheckFieldSecurity event to evaluate field security information for each field from within the presentation tier.
        /// If you need to evaluate contextual information that lends itself to being placed in the business tier, then you may override
        /// this OnCheckFieldSecurity() method in this business layer class to evaluate that security information.
        /// </summary>
        protected override void OnCheckFieldSecurity(CheckFieldSecurityEventArgsBase e)
        {
            if (CheckFieldSecurity != null)
            {
                // With no subscribers, nothing runs. The cast only succeeds because
                // CreateNewFieldSecurityEventArgs builds the generic TbCounterBOFieldNames form,
                // so both methods must change together.
                CheckFieldSecurity(this, (CheckFieldSecurityEventArgs<TbCounterBOFieldNames>)e);
            }
        }

		private static List<string> _AllFieldsList = new List<string>(2) { "IdCounter", "Qtde" };

		/// <summary>
		/// These static tables must name exactly the same fields as CreateTableSchema,
		/// AllFieldNames and the field enum. Adding a column means updating every one of them.
		/// </summary>
		private static Dictionary<string, System.Data.DbType> _FieldDbTypes = new Dictionary<string, System.Data.DbType>(2) { 
			{"IdCounter",System.Data.DbType.Int32}, {"Qtde",System.Data.DbType.Int32}};

		/// <summary>
		/// Holds three entries because it also maps CUSTOM_FIELD, which is not a table column.
		/// </summary>
		private static BusinessLayerFieldEnumDictionary _FieldEnums = new BusinessLayerFieldEnumDictionary(3){ 
			{"IdCounter", TbCounterBOFieldNames.IdCounter}, {"Qtde", TbCounterBOFieldNames.Qtde}, {"CUSTOM_FIELD",TbCounterBOFieldNames.CUSTOM_FIELD}};

		/// <summary>
		/// Both lengths are 4, the byte size of an Int32.
		/// </summary>
		private static Dictionary<string, int> _FieldLengths = new Dictionary<string, int>(2) { 
			{"IdCounter",4}, {"Qtde",4}};

		private static Dictionary<string, int> _FieldNativeDbTypes = new Dictionary<string, int>(2) { 
			{"IdCounter",(int)SqlDbType.Int}, {"Qtde",(int)SqlDbType.Int}};

		/// <summary>
		/// Empty, so no field here has a permission key.
		/// </summary>
		private static Dictionary<string, string> _FieldPermissionKeys = new Dictionary<string, string>(2) { 
			};



     	private static bool _AreCustomDescriptorsEvaluated = false;
   		private static PropertyDescriptorDictionary _PropertyDescriptors = new PropertyDescriptorDictionary(7);
        /// <summary>
        /// Shared by both descriptors as their ComponentType.
        /// </summary>
        private static Type _ComponentType = typeof(TbCounterBO);

        /// <summary>
        /// Runs once per type, before the first instance or static member is used. It registers one
        /// descriptor per table column, keyed by the same field names used in the static
        /// dictionaries below.
        /// </summary>
        static TbCounterBO()
        {
			_PropertyDescriptors.Add("IdCounter", new Field_IdCounter_Descriptor());
			_PropertyDescriptors.Add("Qtde", new Field_Qtde_Descriptor());
        }

        /// <summary>
        /// Reads and writes go through the typed IdCounter property. Data binding therefore hits
        /// the same Int32 unboxing, and SetValue throws InvalidCastException for null or any boxed
        /// type other than int.
        /// </summary>
        private class Field_IdCounter_Descriptor : FieldPropertyDescriptor
        {
			private Type _PropertyType = typeof(int);
            
            public Field_IdCounter_Descriptor()
                : base("IdCounter")
            {
            }

            public override object GetValue(object component)
            {
                return ((TbCounterBO)component).IdCounter;
            }

			public override void SetValue(object component, object Value)
			{
				((TbCounterBO)component).IdCounter = (int)Value;
			}

            public override Type PropertyType
            {
                get { return _PropertyType; }
            }

            public override Type ComponentType
            {
                get { return _ComponentType; }
            }
        }

        /// <summary>
        /// Reads and writes go through the typed Qtde property. SetValue throws
        /// InvalidCastException for null or any boxed type other than int.
        /// </summary>
        private class Field_Qtde_Descriptor : FieldPropertyDescriptor
        {
			private Type _PropertyType = typeof(int);
            
            public Field_Qtde_Descriptor()
                : base("Qtde")
            {
            }

            public override object GetValue(object component)
            {
                return ((TbCounterBO)component).Qtde;
            }

			public override void SetValue(object component, object Value)
			{
				((TbCounterBO)component).Qtde = (int)Value;
			}

            public override Type PropertyType
            {
                get { return _PropertyType; }
            }

            public override Type ComponentType
            {
                get { return _ComponentType; }
            }
        }

		/// <summary>
		/// Don't change - used internally for pre/post processing
		/// </summary>
		protected override bool AreCustomDescriptorsEvaluated
	    {
			// Reading this property has a side effect. The first read on any instance returns
			// false and every read after that returns true, because the flag is static and shared
			// by all TbCounterBO instances. Reading it from extra places will use up the single
			// false result.
			get
			{
				bool ret = _AreCustomDescriptorsEvaluated;
				_AreCustomDescriptorsEvaluated = true;
				return ret;
			}
		}

		/// <summary>
		/// Returns a PropertyDescriptorDictionary containing all of the custom PropertyDescriptor's for this class
		/// </summary>
        protected override PropertyDescriptorDictionary PropertyDescriptors
        {
            get
            {
                return _PropertyDescriptors;
            }
        }

    }
}
