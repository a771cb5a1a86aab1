// Namespaces that first-commit files import without using anything from them.

// The maker's Excel report library (imported by Reports/RequestOnAccountReportForm.cs).
namespace Ixvonex.Reports.ExcelUtility
{
}

namespace MediaPlanner.Controller
{
}
