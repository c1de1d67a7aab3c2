// Stand-in for the NI Measurement Studio for WPF namespaces that the project imports without naming a type from
// them (they exist in the vendor library): one internal marker each, so that the using directives resolve.
namespace NationalInstruments.Controls.Primitives { internal static class NamespaceMarker { } }

namespace NationalInstruments.Controls.Rendering { internal static class NamespaceMarker { } }

namespace NationalInstruments.Controls.Data { internal static class NamespaceMarker { } }

namespace NationalInstruments.Controls.Graphs { internal static class NamespaceMarker { } }
