using System.Runtime.CompilerServices;

// The tests reach the grid's filter store and the planning grid's run-length lists.
[assembly: InternalsVisibleTo("Program.Tests")]
