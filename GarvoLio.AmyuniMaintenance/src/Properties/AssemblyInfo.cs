using System.Runtime.CompilerServices;

// The tests call the internal detection and install classes directly.
[assembly: InternalsVisibleTo("GarvoLio.Tests")]
