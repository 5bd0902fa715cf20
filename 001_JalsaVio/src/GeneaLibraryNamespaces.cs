// The earlier names of the Genea library's namespaces, which SimpleEditUI still imports; the
// types it uses from them now live in JalsaVio.
namespace GeneaLibrary.DeviceInterface
{
}

namespace GeneaLibrary.PCSoftware.Excel
{
}

namespace GeneaLibrary.Utility
{
}
