using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppTesteStrataFrame.Tests
{
    /// <summary>
    /// A fresh database from the schema script, the data sources set as Program sets them, and
    /// helpers to reach the forms' private parts and answer their dialogs.
    /// </summary>
    internal static class TestDatabase
    {
        private static readonly List<Timer> _waiting = new List<Timer>();
        private static Exception _dialogFailure;

        private static ConnectionStringSettings Settings
        {
            get { return ConfigurationManager.ConnectionStrings["AppTesteStrataFrame"]; }
        }

        /// <summary>Creates the database with the given TbLevelOne names and sets the data sources.</summary>
        public static void Create(params string[] levelOneNames)
        {
            _waiting.ForEach(timer => timer.Dispose());
            _waiting.Clear();
            File.Delete(Settings.ConnectionString.Split('=')[1]);
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BDTesteStrataFrame.sql")));
            foreach (string name in levelOneNames)
                Execute("INSERT INTO TbLevelOne (NameLevelOne) VALUES (@p0)", name);
            typeof(FormTbLevelOne).Assembly.GetType("AppTesteStrataFrame.Program")
                .GetMethod("SetDataSources", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public static object Execute(string sql, params object[] values)
        {
            using (DbConnection connection = DbProviderFactories.GetFactory(Settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = Settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }

        public static long Count(string sql, params object[] values)
        {
            return Convert.ToInt64(Execute(sql, values));
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Clicks the toolbar item with that text; a disabled item ignores the click.</summary>
        public static void Click(ToolStrip toolStrip, string text)
        {
            toolStrip.Items.Cast<ToolStripItem>().First(item => item.Text == text).PerformClick();
            ThrowDialogFailure();
        }

        /// <summary>Clicks the form's button or toolbar button of that field name.</summary>
        public static void Click(Form form, string field)
        {
            object button = Get<object>(form, field);
            if (button is ToolStripItem)
                ((ToolStripItem)button).PerformClick();
            else
                ((Button)button).PerformClick();
            ThrowDialogFailure();
        }

        /// <summary>A failure inside a dialog that a click opened fails the click.</summary>
        private static void ThrowDialogFailure()
        {
            Exception failure = _dialogFailure;
            _dialogFailure = null;
            if (failure != null)
                throw new InvalidOperationException("Failed in a dialog: " + failure.Message, failure);
        }

        /// <summary>FormTbLevelOne shown on a database with the given TbLevelOne names.</summary>
        public static FormTbLevelOne ShowFormTbLevelOne(params string[] levelOneNames)
        {
            Create(levelOneNames);
            FormTbLevelOne form = new FormTbLevelOne();
            form.Show();
            return form;
        }

        /// <summary>Once a message box opens, answers it.</summary>
        public static void Answer(DialogResult result)
        {
            WhenShown<Form>(box => box.DialogResult = result, typeof(MessageBox).FullName);
        }

        /// <summary>Once a visible form of type T (and of that type name prefix) opens, runs the action on it.</summary>
        public static void WhenShown<T>(Action<T> action, string typeName = "") where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible && open.GetType().FullName.StartsWith(typeName));
                if (form == null)
                    return;
                timer.Dispose();
                try
                {
                    action(form);
                }
                catch (Exception failure)
                {
                    _dialogFailure = failure;
                    form.Close();
                }
            };
            _waiting.Add(timer);
            timer.Start();
        }
    }
}
