/*
 * Designer part of TbLevelOneBO. Every constructor, including the serialization one, runs
 * InitializeComponent. That method registers NameLevelOne as a required field and hooks the
 * row-rule and default-value events to the handlers in the other partial class.
 */
#region

using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.UI;
using MicroFour.StrataFrame.UI.Windows.Forms;

#endregion
namespace AppTesteStrataFrame
{
	public partial class TbLevelOneBO : BusinessLayer
	{
		private System.ComponentModel.IContainer components = null;

		#region  Constructors/Destructors
        public TbLevelOneBO() : base()
        {
            InitializeComponent();
        }

        public TbLevelOneBO(System.ComponentModel.IContainer container) : base()
        {
            // Adding to the container before InitializeComponent means a form's component
            // container disposes this object along with the form.
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected TbLevelOneBO(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitializeComponent();
        }
		#endregion
		
		
		#region Component Designer generated code
		private void InitializeComponent()
		{
			RequiredField requiredField0 = new RequiredField();
			// 
			// requiredField0
			// 
			requiredField0.FieldName = "NameLevelOne";
			requiredField0.FieldType = SqlDbType.Text;
			// 
			// RequiredFields
			// 
			RequiredFields.AddRange(new MicroFour.StrataFrame.Business.RequiredField[] {requiredField0});

			this.CheckRulesOnCurrentRow += new CheckRulesOnCurrentRowEventHandler(TbLevelOneBO_CheckRulesOnCurrentRow);
			this.SetDefaultValues += new BusinessLayer.SetDefaultValuesEventHandler(TbLevelOneBO_SetDefaultValues);
		}
		#endregion
	}
}
