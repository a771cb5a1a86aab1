/*
 * Holds an immutable pair of strings: a cell and the error text reported for it.
 */
namespace MediaPlanner.ImportExcel
{
    public readonly struct ErrorInfo
    {
        public string Cell { get; }
        public string Text { get; }
        public ErrorInfo(string cell, string text)
        {
            Cell = cell;
            Text = text;
        }
    }
}
