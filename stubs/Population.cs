// Stand-in for the framework's list population (see README): which business object a list or
// combo box creates, the method it calls on it, and how each row is shown.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MicroFour.StrataFrame.Business;

namespace MicroFour.StrataFrame.UI
{
    public enum ListPopulationType
    {
        BusinessLayerFill
    }

    public enum ListViewColumnPopulationType
    {
        FormattedString
    }

    public class ListPopulationSettings
    {
        /// <summary>Full name of the business object type to create.</summary>
        public string BusinessObjectType { get; set; }
        public List<string> DisplayFieldNames { get; } = new List<string>();
        public string DropDownFormatString { get; set; }
        public string FormatString { get; set; }
        /// <summary>"Method;ParameterType,ParameterType": the method that fills the created object.</summary>
        public string MethodToExecute { get; set; }
        public string ValueMember { get; set; }

        internal Type[] ParameterTypes
        {
            get { return MethodToExecute.Split(';')[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(FindType).ToArray(); }
        }

        /// <summary>Creates the business object and calls MethodToExecute with the values.</summary>
        internal BusinessLayer Execute(object[] values)
        {
            BusinessLayer businessObject = (BusinessLayer)Activator.CreateInstance(FindType(BusinessObjectType));
            businessObject.GetType().GetMethod(MethodToExecute.Split(';')[0], ParameterTypes).Invoke(businessObject, values);
            return businessObject;
        }

        /// <summary>The format applied to the row's DisplayFieldNames values.</summary>
        internal string Format(string format, DataRow row)
        {
            return string.Format(format, DisplayFieldNames.Select(field => row[field]).ToArray());
        }

        internal static Type FindType(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(fullName)).First(type => type != null);
        }
    }

    public class ListViewPopulationSettings : ListPopulationSettings
    {
        public List<ListViewPopulationColumn> FormatColumns { get; } = new List<ListViewPopulationColumn>();
    }

    public class ListViewPopulationColumn
    {
        public string FormatString { get; set; }
        public ListViewColumnPopulationType PopulationType { get; set; }
    }

    public class ListPopulatingParameter
    {
        public object Value { get; set; }
    }

    public class ListPopulatingEventArgs : EventArgs
    {
        public ListPopulatingEventArgs(int count)
        {
            Parameters = Enumerable.Range(0, count).Select(i => new ListPopulatingParameter()).ToArray();
        }

        /// <summary>One slot per parameter of MethodToExecute.</summary>
        public ListPopulatingParameter[] Parameters { get; }
    }
}
