// Stand-in for the framework's business-object companions (see README): the types that the
// business objects in src/ declare, override or fill.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using MicroFour.StrataFrame.Security;

namespace MicroFour.StrataFrame.Security
{
    public class PermissionInfo
    {
    }
}

namespace MicroFour.StrataFrame.Business
{
    public enum BusinessEditingState
    {
        Idle,
        Adding,
        Editing
    }

    public enum BusinessUndoType
    {
        CurrentRowOnly,
        AllRows
    }

    public enum BusinessCloneDataType
    {
        ClearAndFillFromDefaultView
    }

    public class NavigatedEventArgs : EventArgs
    {
    }

    public class EditingStateChangedEventArgs : EventArgs
    {
    }

    public class CheckRulesEventArgs : EventArgs
    {
    }

    public class BeforeDeleteEventArgs : EventArgs
    {
    }

    public class AfterDeleteEventArgs : EventArgs
    {
    }

    public abstract class CheckFieldSecurityEventArgsBase : EventArgs
    {
    }

    public class CheckFieldSecurityEventArgs<TFieldEnum> : CheckFieldSecurityEventArgsBase
    {
        /// <summary>
        /// All four arguments are dropped in this stub, so a handler has nothing to read from them,
        /// unlike the framework's class, which passes them on to the handler.
        /// </summary>
        public CheckFieldSecurityEventArgs(Enum field, string customField, string permissionKey, PermissionInfo permission)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BusinessFieldDisplayInEditorAttribute : Attribute
    {
    }

    public class RequiredField
    {
        public string FieldName { get; set; }
        public SqlDbType FieldType { get; set; }
    }

    public class RequiredFieldsCollection : List<RequiredField>
    {
    }

    public interface IBusinessParentRelationship
    {
        string[] ForeignKeyField { get; }
        string[] ParentPrimaryKeyField { get; }
    }

    public class BusinessParentRelationship : IBusinessParentRelationship
    {
        public string[] ForeignKeyField { get; set; }
        public string ParentBusinessObjectType { get; set; }
        public string[] ParentPrimaryKeyField { get; set; }
    }

    public class PropertyDescriptorDictionary : Dictionary<string, FieldPropertyDescriptor>
    {
        public PropertyDescriptorDictionary(int capacity) : base(capacity)
        {
        }
    }

    public class BusinessLayerFieldEnumDictionary : Dictionary<string, Enum>
    {
        public BusinessLayerFieldEnumDictionary(int capacity) : base(capacity)
        {
        }
    }

    /// <summary>
    /// Reads and writes one field of a business object's current row; the bound controls go
    /// through it.
    /// </summary>
    public abstract class FieldPropertyDescriptor : PropertyDescriptor
    {
        protected FieldPropertyDescriptor(string fieldName) : base(fieldName, null)
        {
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
