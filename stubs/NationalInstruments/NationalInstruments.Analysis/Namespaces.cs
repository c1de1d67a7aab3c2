// Stand-in for the NI Analysis namespaces the project imports without using a type from them
// (Measurement Studio Analysis has them): one internal marker each, so that the using directives resolve.
namespace NationalInstruments.Analysis.SpectralMeasurements { internal static class NamespaceMarker { } }

namespace NationalInstruments.Analysis.SignalGeneration { internal static class NamespaceMarker { } }

namespace NationalInstruments.Analysis.Conversion { internal static class NamespaceMarker { } }
