// Namespaces that PlansList and RetranslationPlanPreview import but take nothing from.
namespace Solrovan.Components
{
}

namespace CComponents
{
}
