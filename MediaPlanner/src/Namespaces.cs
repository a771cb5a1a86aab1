// Namespaces that first-commit files import without using anything from them.

namespace MediaPlanner.Controller
{
}
