// Stand-in for the framework's application start (see README): raises the start events that
// Program.cs attaches, runs the first form and reports unhandled exceptions.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MicroFour.StrataFrame.Application
{
    public delegate void SetDataSourcesEventHandler();
    public delegate void InitializingApplicationEventHandler(InitializingApplicationEventArgs e);
    public delegate void ShowLoginAndInitFormEventHandler(ShowLoginAndInitFormEventArgs e);
    public delegate void ShowGatewayEventHandler(ShowGatewayEventArgs e);
    public delegate void UnhandledExceptionFoundEventHandler(UnhandledExceptionFoundEventArgs e);

    public class InitializingApplicationEventArgs : EventArgs
    {
        /// <summary>The form types to open; the first one is the main form.</summary>
        public List<Type> Forms { get; } = new List<Type>();
    }

    public class ShowLoginAndInitFormEventArgs : EventArgs
    {
    }

    public class ShowGatewayEventArgs : EventArgs
    {
        public bool ShowGatewayAfterMainFormClose { get; set; }
    }

    public class UnhandledExceptionFoundEventArgs : EventArgs
    {
        public UnhandledExceptionFoundEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public static class StrataFrameApplication
    {
        public static event SetDataSourcesEventHandler SetDataSources;
        public static event InitializingApplicationEventHandler InitializingApplication;
        public static event ShowLoginAndInitFormEventHandler ShowLoginAndInitializeForm;
        public static event ShowGatewayEventHandler ShowGateway;
        public static event UnhandledExceptionFoundEventHandler UnhandledExceptionFound;

        /// <summary>
        /// Raises the start events in order and runs the first form of InitializingApplication's
        /// list; the program ends when that form closes.
        /// </summary>
        public static void RunApplication()
        {
            System.Windows.Forms.Application.ThreadException += (sender, e) => OnUnhandledException(e.Exception);
            try
            {
                SetDataSources?.Invoke();
                InitializingApplicationEventArgs init = new InitializingApplicationEventArgs();
                InitializingApplication?.Invoke(init);
                ShowLoginAndInitializeForm?.Invoke(new ShowLoginAndInitFormEventArgs());
                ShowGateway?.Invoke(new ShowGatewayEventArgs());
                System.Windows.Forms.Application.Run((Form)Activator.CreateInstance(init.Forms[0]));
            }
            catch (Exception ex)
            {
                OnUnhandledException(ex);
            }
        }

        private static void OnUnhandledException(Exception exception)
        {
            UnhandledExceptionFound?.Invoke(new UnhandledExceptionFoundEventArgs(exception));
            MessageBox.Show(exception.Message, "Unhandled exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
