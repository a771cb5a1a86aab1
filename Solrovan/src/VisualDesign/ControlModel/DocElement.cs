using System.Drawing;

namespace Solrovan.VisualDesign.ControlModel
{
    /// <summary>
    /// An element of a designed document (a report label, for example).
    /// </summary>
    public interface IDocElement
    {
    }

    /// <summary>
    /// An element with a position on the page, in page units.
    /// </summary>
    public interface IDocElementLocation
    {
        int PosX { get; set; }
        int PosY { get; set; }
    }

    /// <summary>
    /// An element with a size on the page, in page units.
    /// </summary>
    public interface IDocElementSize
    {
        Size Size { get; set; }
    }

    /// <summary>
    /// Text alignment of an element. The names are written as they are into RDL's TextAlign.
    /// </summary>
    public enum ETextAlignment
    {
        Left,
        Center,
        Right
    }
}
