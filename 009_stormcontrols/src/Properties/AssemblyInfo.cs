using System.Runtime.CompilerServices;

// The tests reach the planning grid's run-length lists.
[assembly: InternalsVisibleTo("Program.Tests")]
