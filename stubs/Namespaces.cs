// Stand-in for the framework (see README). src/ imports these namespaces but uses no type from
// them; a namespace exists in a referenced library only through a type, hence these markers.
namespace MicroFour.StrataFrame
{
    internal static class NamespaceMarker { }
}

namespace MicroFour.StrataFrame.Configuration
{
    internal static class NamespaceMarker { }
}

namespace MicroFour.StrataFrame.Authorization
{
    internal static class NamespaceMarker { }
}

namespace MicroFour.StrataFrame.Resources
{
    internal static class NamespaceMarker { }
}

namespace MicroFour.StrataFrame.Exceptions
{
    internal static class NamespaceMarker { }
}
