using System.Runtime.CompilerServices;

// The stand-in laser controller (stubs/SELDERO.LaserController) serves the generated service contracts.
[assembly: InternalsVisibleTo("SELDERO.LaserController")]
