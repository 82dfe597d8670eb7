// Namespaces that src/ imports with a using directive but from which it takes no type.
// Each holds an empty internal marker so that the using directives resolve.

namespace Agilent.B1500.ApplicationTest.ServiceInterface
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.FileSystemSupport
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.GpibInterface.Operation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.GuiModels.Applications.Transport.Export
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Instrumentation.Models.Generic.Currents.DataModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Instrumentation.Models.Generic.General.DataModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Instrumentation.Models.Generic.Measures.DataModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.DataModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Instrumentation.Models.Generic.Sweep.Operation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Interop.Models
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Models.Gui
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Models.Gui.Forms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Nls.Main
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Scripting.Program.ServiceInterface
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Test.Methods.PrimitiveTest.ServiceInterface
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.B1500.Test.Methods.TracerTest.ServiceInterface
{
    internal static class NamespaceMarker
    {
    }
}
