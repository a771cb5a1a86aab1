namespace Solrovan.VisualDesign
{
    /// <summary>
    /// How a design surface shows its document.
    /// </summary>
    public enum EViewType
    {
        /// <summary>The whole page with its margins.</summary>
        pvtPage
    }
}
