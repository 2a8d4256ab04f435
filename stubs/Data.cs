// Stand-in for the framework's data sources (see README): the connection named after the
// application key is read from the configuration file and opened through ADO.NET (SQLite here).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;

namespace MicroFour.StrataFrame.Data
{
    public enum DataSourceTypeOptions
    {
        SQL
    }

    public class BeforeSaveUndoEventArgs : EventArgs
    {
    }

    public class AfterSaveUndoEventArgs : EventArgs
    {
    }

    public static class ConnectionManager
    {
        private static readonly List<string> _requiredKeys = new List<string>();
        private static readonly Dictionary<string, ConnectionStringSettings> _dataSources = new Dictionary<string, ConnectionStringSettings>();

        public static string ApplicationKey { get; set; }
        public static string ApplicationDefaultTitle { get; set; }
        public static string ApplicationDefaultDescription { get; set; }

        public static void AddRequiredDataSourceItem(string dataSourceKey, string title, DataSourceTypeOptions type, string database, string description)
        {
            if (!_requiredKeys.Contains(dataSourceKey))
                _requiredKeys.Add(dataSourceKey);
        }

        /// <summary>
        /// Each required item takes the connection string named after the application key plus
        /// the item's key; business objects with that data source key use it.
        /// </summary>
        public static void SetConnections()
        {
            foreach (string key in _requiredKeys)
            {
                string name = ApplicationKey + key;
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
                if (settings == null)
                    throw new ConfigurationErrorsException("The configuration file has no connection string named '" + name + "'.");
                _dataSources[key] = settings;
            }
        }

        internal static DbConnection Open(string dataSourceKey)
        {
            ConnectionStringSettings settings = _dataSources[dataSourceKey];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }
    }
}
