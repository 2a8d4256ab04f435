using System;
using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.Win32;
using System.Drawing.Design;

using MicroFour.StrataFrame;
using MicroFour.StrataFrame.Configuration;
using MicroFour.StrataFrame.Data;
using MicroFour.StrataFrame.Messaging;
using MicroFour.StrataFrame.Authorization;
using MicroFour.StrataFrame.Business;
using MicroFour.StrataFrame.Resources;
using MicroFour.StrataFrame.Security;
using MicroFour.StrataFrame.UI;
using MicroFour.StrataFrame.UI.Windows.Forms;
using MicroFour.StrataFrame.Application;
using MicroFour.StrataFrame.Exceptions;

namespace AppTesteStrataFrame
{
    /// <summary>
    /// Startup wiring. The framework calls these handlers while RunApplication runs.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // You can add code in the event handlers below to control the application.
            // This call can be removed if you wish to handle all application events.

            Application.EnableVisualStyles();

            // Handlers are attached before RunApplication, because an event raised before a
            // handler is attached would not reach it.
            StrataFrameApplication.ShowGateway += ShowGateway;
            StrataFrameApplication.InitializingApplication += InitApplication;
            StrataFrameApplication.SetDataSources += SetDataSources;
            StrataFrameApplication.UnhandledExceptionFound += UnhandledExceptionFound;
            StrataFrameApplication.ShowLoginAndInitializeForm += ShowLoginAndInitMainForm;

            StrataFrameApplication.RunApplication();
        }


        private static void SetDataSources()
        {
            // Most of these values are required with one exception. The others are optional.
            // Also all connection strings settings are optional. They are used if you want to
            // define defaults for connection strings that will be displayed in the Connection Manager.
            ConnectionManager.ApplicationKey = "AppTesteStrataFrame";
            // The title and description are defaults shown in the Connection Manager.
            ConnectionManager.ApplicationDefaultTitle = "AppTesteStrataFrame Connection";
            ConnectionManager.ApplicationDefaultDescription = "This application connection is used by AppTesteStrataFrame";
            ConnectionManager.AddRequiredDataSourceItem("", "SQL Connection", DataSourceTypeOptions.SQL, "MyDatabase", "This connection is used by AppTesteStrataFrame.");
            // Called last, once the application key and the required data source are set.
            ConnectionManager.SetConnections();
        }

        private static void ShowGateway(ShowGatewayEventArgs e)
        {
            // Closing the main form does not bring the gateway back.
            e.ShowGatewayAfterMainFormClose = false;
        }

        private static void ShowLoginAndInitMainForm(ShowLoginAndInitFormEventArgs e)
        {
        }

        private static void InitApplication(InitializingApplicationEventArgs e)
        {
            // FormTbLevelOne is the form opened at startup.
            e.Forms.Add(typeof(FormTbLevelOne));

            // set active language
            Localization.MessageKeyType = MessageKeyDataType.NumberAsIntegerType;
            // Uses the same application key as ConnectionManager.ApplicationKey. The line above
            // makes message keys read as integers.
            Localization.MessageLocaleID = Localization.GetActiveLanguage("AppTesteStrataFrame", "", false);
        }

        private static void UnhandledExceptionFound(UnhandledExceptionFoundEventArgs e)
        {
        }
    }
}
