// Stand-in for the framework's message localization (see README): only the active language.
using System.Globalization;

namespace MicroFour.StrataFrame.Messaging
{
    public enum MessageKeyDataType
    {
        NumberAsIntegerType
    }

    public static class Localization
    {
        public static MessageKeyDataType MessageKeyType { get; set; }
        public static int MessageLocaleID { get; set; }

        /// <summary>The language of the current user interface culture.</summary>
        public static int GetActiveLanguage(string applicationKey, string subKey, bool perUser)
        {
            return CultureInfo.CurrentUICulture.LCID;
        }
    }
}
