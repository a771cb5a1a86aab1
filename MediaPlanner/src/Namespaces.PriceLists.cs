// Namespaces that Forms/TariffScaleSelectForm.cs imports without using anything from them.

namespace Solrovan.Controls
{
}

namespace Solrovan.MP.Core
{
}
