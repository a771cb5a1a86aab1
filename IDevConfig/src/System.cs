using vc.cppcli.attributes.d;
using vc.cppcli.modopts.d;

[assembly: CppInlineNamespace("IDevConfig")]
