using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.VisualDesign.Components
{
    /// <summary>
    /// A mouse button went down on an object; the surface's selection is already updated.
    /// </summary>
    public class MouseInObjectEventArgs : EventArgs
    {
        private AVDesignControlObject _Object;
        private MouseButtons _Button;

        public MouseInObjectEventArgs(AVDesignControlObject obj, MouseButtons button)
        {
            _Object = obj;
            _Button = button;
        }

        public AVDesignControlObject Object { get { return _Object; } }
        public MouseButtons Button { get { return _Button; } }
    }

    /// <summary>
    /// The mouse dragged objects to new locations.
    /// </summary>
    public class MouseObjectsMovedEventArgs : EventArgs
    {
        private IEnumerable<AVDesignControlObject> _MovedObjects;

        public MouseObjectsMovedEventArgs(IEnumerable<AVDesignControlObject> movedObjects)
        {
            _MovedObjects = movedObjects;
        }

        public IEnumerable<AVDesignControlObject> MovedObjects { get { return _MovedObjects; } }
    }

    /// <summary>
    /// The mouse resized an object by its handle.
    /// </summary>
    public class ObjectResizeEventArgs : EventArgs
    {
        private AVDesignControlObject _Object;
        private Size _NewSize;

        public ObjectResizeEventArgs(AVDesignControlObject obj, Size newSize)
        {
            _Object = obj;
            _NewSize = newSize;
        }

        public AVDesignControlObject Object { get { return _Object; } }
        public Size NewSize { get { return _NewSize; } }
    }

    public delegate void MouseInObjectEventDelegate(object sender, MouseInObjectEventArgs e);
    public delegate void MouseObjectsMovedEventDelegate(object sender, MouseObjectsMovedEventArgs e);
    public delegate void ObjectResizeEventDelegate(object sender, ObjectResizeEventArgs e);

    /// <summary>
    /// Where a view is scrolled to: the top of the page or its bottom.
    /// </summary>
    public enum AutosetVPos
    {
        Top,
        Bottom
    }
}
