/*
 * Maps the dbo.TbLevelOne table of the BDTesteStrataFrame database onto a StrataFrame business
 * object, with the key IdLevelOne and the column NameLevelOne. Typed properties read and write the
 * current row, and nested property descriptors let binding get and set those values by name. A
 * static constructor builds the metadata tables once per type: the field list, DbTypes, lengths,
 * native SQL types and the enum map. The overridden properties return these shared instances to
 * the base class. Field-security checks go out through a typed CheckFieldSecurity event.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.UI;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MicroFour.StrataFrame.Security;

#endregion

namespace AppTesteStrataFrame
{
	[System.Serializable()]
	public partial class TbLevelOneBO : BusinessLayer
	{
	
		#region  Enumerated Field Names
	
		/// <summary>
		/// Names each column for the enum overloads of AddBrokenRule and for field security;
		/// CUSTOM_FIELD has no column but is still mapped in _FieldEnums.
		/// </summary>
		public enum TbLevelOneBOFieldNames
		{
			IdLevelOne
        , NameLevelOne
        , CUSTOM_FIELD
		
		}
	
		#endregion

		/// <summary>
		/// Holds the single key column, the same name used in CreateTableSchema and AllFieldNames,
		/// shared by all instances.
		/// </summary>
		static string[] _PrimaryKeyFields = new string[]{"IdLevelOne"};


        #region Protected Broken Rule Methods

        /// <summary>
        /// These overloads hide the base ones and only forward to them, narrowing the enum
        /// parameter to this object's field names.
        /// </summary>
        protected new void AddBrokenRule(TbLevelOneBOFieldNames Field, string ErrorMessage)
        {
            base.AddBrokenRule(Field, ErrorMessage);
        }

        protected new void AddBrokenRule(string FieldName, string ErrorMessage)
        {
            base.AddBrokenRule(FieldName, ErrorMessage);
        }

        protected new void AddBrokenRuleByKey(TbLevelOneBOFieldNames Field, string ErrorMessageKey)
        {
            base.AddBrokenRuleByKey(Field, ErrorMessageKey);
        }

        protected new void AddBrokenRuleByKey(string FieldName, string ErrorMessageKey)
        {
            base.AddBrokenRuleByKey(FieldName, ErrorMessageKey);
        }

        #endregion



		#region  Field RequiredFields
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override RequiredFieldsCollection RequiredFields
		{
			get
			{
				return base.RequiredFields;
			}
			set
			{
				base.RequiredFields = value;
			}
		}
		#endregion
		#region  Field ParentRelationship
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override IBusinessParentRelationship ParentRelationship
		{
			get
			{
				return base.ParentRelationship;
			}
			set
			{
				base.ParentRelationship = value;
			}
		}
		#endregion

		
        #region  Virtual Methods
			

        /// <summary>
        /// Yields "[IdLevelOne],[NameLevelOne]", in the same order as _AllFieldsList and
        /// CreateTableSchema.
        /// </summary>
        protected override string AllFieldNames
        {
            get
            {
                return "" +
                "[IdLevelOne]," +
                "[NameLevelOne]" +
                "";
            }
        }

        public override string Database
        {
            get
            {
                return "BDTesteStrataFrame";
            }
        }

        public override string[] PrimaryKeyFields
        {
            get
            {
                return _PrimaryKeyFields;
            }
        }

        public override string TableName
        {
            get
            {
                return "TbLevelOne";
            }
        }

        public override string TableSchema
        {
            get
            {
                return "dbo";
            }
        }

        /// <summary>
        /// Column types int and string line up with the Int32 and AnsiString entries in
        /// _FieldDbTypes.
        /// </summary>
        protected override DataColumn[] CreateTableSchema()
        {
            DataColumn[] dcs = new DataColumn[2];

            dcs[0] = new DataColumn("IdLevelOne", typeof(int));
			dcs[1] = new DataColumn("NameLevelOne", typeof(string));
			return dcs;
        }

        #endregion

        #region Static Metadata Members

        /// <summary>
        /// Filled once by the static constructor and keyed by column name; _FieldPermissionKeys is
        /// created but left empty.
        /// </summary>
        static List<string> _AllFieldsList;
        static Dictionary<string, DbType> _FieldDbTypes;
        static BusinessLayerFieldEnumDictionary _FieldEnums;
        static Dictionary<string, int> _FieldLengths;
        static Dictionary<string, int> _FieldNativeDbTypes;
        static Dictionary<string, string> _FieldPermissionKeys;

        #endregion
        #region  Property IdLevelOne
		
		/// <summary>
		/// Lets binding read and write IdLevelOne by name through the typed property, so it acts on
		/// the current row. SetValue casts with (int), so anything but a boxed int throws.
		/// </summary>
		private class Field_IdLevelOne_Descriptor : FieldPropertyDescriptor
		{
			Type _PropertyType = typeof(int);
			public Field_IdLevelOne_Descriptor() : base("IdLevelOne")
			{
			
			}
			
			public override object GetValue(object component)
			{
				return ((TbLevelOneBO)component).IdLevelOne;
			}
			public override void SetValue(object component, object Value)
			{
				((TbLevelOneBO)component).IdLevelOne = (int)Value;
			}
			public override Type PropertyType
			{
				get { return _PropertyType;}
			}
			public override Type ComponentType
			{
				get { return _ComponentType;}
			}
		}

		/// <inheritdoc/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BusinessFieldDisplayInEditor]
		[Description("ID")]
		public int IdLevelOne
		{
			get
			{
				// The cast throws InvalidCastException if the column holds DBNull.
				return ((int)(CurrentRow["IdLevelOne"]));
			}
			set
			{
				CurrentRow["IdLevelOne"] = value;
			}
		}
		#endregion
		
		#region  Property NameLevelOne
		
		/// <summary>
		/// Same pattern for the string column; here a null Value casts to a null string without
		/// throwing.
		/// </summary>
		private class Field_NameLevelOne_Descriptor : FieldPropertyDescriptor
		{
			Type _PropertyType = typeof(string);
			public Field_NameLevelOne_Descriptor() : base("NameLevelOne")
			{
			
			}
			
			public override object GetValue(object component)
			{
				return ((TbLevelOneBO)component).NameLevelOne;
			}
			public override void SetValue(object component, object Value)
			{
				((TbLevelOneBO)component).NameLevelOne = (string)Value;
			}
			public override Type PropertyType
			{
				get { return _PropertyType;}
			}
			public override Type ComponentType
			{
				get { return _ComponentType;}
			}
		}

		/// <inheritdoc/>
		[Description("Name Lavel One")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[BusinessFieldDisplayInEditor]
		public string NameLevelOne
		{
			get
			{
				// Casting DBNull to string throws rather than giving null.
				return ((string)(CurrentRow["NameLevelOne"]));
			}
			set
			{
				CurrentRow["NameLevelOne"] = value;
			}
		}
		#endregion


        #region Overridden OnCheckFieldSecurity Event Implementation

        public delegate void CheckFieldSecurityEventHandler(object sender, CheckFieldSecurityEventArgs<TbLevelOneBOFieldNames> e);

        /// <summary>
        /// NonSerialized on the backing field keeps subscribers out of serialization of this
        /// Serializable object.
        /// </summary>
        [field: NonSerialized]
        public event CheckFieldSecurityEventHandler CheckFieldSecurity;

        /// <summary>
        /// Builds the generic argument type with this object's enum, the same type
        /// OnCheckFieldSecurity casts back to before raising the event.
        /// </summary>
        protected override CheckFieldSecurityEventArgsBase CreateNewFieldSecurityEventArgs(System.Enum Field, string CustomField, string PermissionKey, PermissionInfo Perm)
        {
            return new CheckFieldSecurityEventArgs<TbLevelOneBOFieldNames>(Field, CustomField, PermissionKey, Perm);
        }

        /// <summary>
        /// With no handler attached, nothing is raised and the check does nothing here.
        /// </summary>
        protected override void OnCheckFieldSecurity(CheckFieldSecurityEventArgsBase e)
        {
            if (CheckFieldSecurity != null)
                CheckFieldSecurity(this, (CheckFieldSecurityEventArgs<TbLevelOneBOFieldNames>)e);
        }
        #endregion

        #region Static Constructors
        static TbLevelOneBO()
        {

            // The type runs this once, before first use. The descriptor dictionary gets capacity 2
            // + 5 but holds only the two field descriptors.
            _PropertyDescriptors = new PropertyDescriptorDictionary(2 + 5);
            _PropertyDescriptors.Add("IdLevelOne", new Field_IdLevelOne_Descriptor());
            _PropertyDescriptors.Add("NameLevelOne", new Field_NameLevelOne_Descriptor());
            

            _AllFieldsList = new List<string>(2);
            _AllFieldsList.Add("IdLevelOne");
			_AllFieldsList.Add("NameLevelOne");
			
			_FieldDbTypes = new Dictionary<string, DbType>(2);
            _FieldDbTypes.Add("IdLevelOne", DbType.Int32);
			_FieldDbTypes.Add("NameLevelOne", DbType.AnsiString);
			
			
            // The capacity of 3 covers CUSTOM_FIELD along with the two columns.
            _FieldEnums = new BusinessLayerFieldEnumDictionary(3);
			_FieldEnums.Add("IdLevelOne", TbLevelOneBOFieldNames.IdLevelOne);
			_FieldEnums.Add("NameLevelOne", TbLevelOneBOFieldNames.NameLevelOne);
            _FieldEnums.Add("CUSTOM_FIELD", TbLevelOneBOFieldNames.CUSTOM_FIELD);
			
			_FieldLengths = new Dictionary<string, int>(2);
            // 4 matches the size of an Int32; 20 is the length given for the VarChar name column.
            _FieldLengths.Add("IdLevelOne", 4);
			_FieldLengths.Add("NameLevelOne", 20);
			
			_FieldNativeDbTypes = new Dictionary<string, int>(2);
            _FieldNativeDbTypes.Add("IdLevelOne", (int)SqlDbType.Int);
			_FieldNativeDbTypes.Add("NameLevelOne", (int)SqlDbType.VarChar);
			
			_FieldPermissionKeys = new Dictionary<string, string>(2);
			
        }

        #endregion

        #region Overridden GetPropertyDescriptor/GetFieldType Members

        static PropertyDescriptorDictionary _PropertyDescriptors;
        static bool _AreCustomDescriptorsEvaluated = false;
        static Type _ComponentType = typeof(TbLevelOneBO);

        /// <summary>
        /// Reading this getter sets the shared flag. The first read from any instance returns
        /// false, and every later read returns true, so what the base class does on false happens
        /// once per type.
        /// </summary>
        protected override bool AreCustomDescriptorsEvaluated
        {
            get 
            {
                bool OldValue = _AreCustomDescriptorsEvaluated;
                _AreCustomDescriptorsEvaluated = true;
                return OldValue;
            }
        }

        protected override PropertyDescriptorDictionary PropertyDescriptors
        {
            get { return _PropertyDescriptors; }
        }

        #endregion

        /// <summary>
        /// These return the shared static objects themselves, so a change made through one instance
        /// is seen by every instance.
        /// </summary>
        public override List<string> AllFieldsList
        {
            get { return _AllFieldsList; }
        }

        public override Dictionary<string, DbType> FieldDbTypes
        {
            get { return _FieldDbTypes; }
        }

        public override BusinessLayerFieldEnumDictionary FieldEnums
        {
            get { return _FieldEnums; }
        }

        public override Dictionary<string, int> FieldLengths
        {
            get { return _FieldLengths; }
        }

        public override Dictionary<string, int> FieldNativeDbTypes
        {
            get { return _FieldNativeDbTypes; }
        }

        public override Dictionary<string, string> FieldPermissionKeys
        {
            get { return _FieldPermissionKeys; }
        }

        public override System.Type GetFieldEnumType()
        {
            return typeof(TbLevelOneBOFieldNames);
        }

        #region Business Rules and Default Values

        /// <summary>
        /// Both handlers are hooked in InitializeComponent and are empty. Beyond the required-field
        /// entry, no rule is added and no default values are set here.
        /// </summary>
        private void TbLevelOneBO_CheckRulesOnCurrentRow(CheckRulesEventArgs e)
        {
        }

        private void TbLevelOneBO_SetDefaultValues()
        {
        }

        #endregion
    }
}
