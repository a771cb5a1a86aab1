// Stand-in for the maker's MatrixTypes library: the pins of a router matrix and a route
// (commutation) between an input pin and an output pin.
using System;

namespace MatrixTypes
{
    [Flags]
    public enum AudioRouterCapsFlags
    {
        None = 0,
        /// <summary>
        /// The output cannot be routed by hand.
        /// </summary>
        MPA_ACAPS_UNROUTABLE = 1
    }

    public class MatrixPin
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public AudioRouterCapsFlags DefCapsFlags { get; set; }
    }

    public enum MixAction
    {
        /// <summary>
        /// Takes the input off the output.
        /// </summary>
        Remove,
        /// <summary>
        /// The input replaces whatever the output carried.
        /// </summary>
        NoMixDealerDriven
    }

    public class Commutation
    {
        public MatrixPin InputPin { get; set; }
        public MatrixPin OutputPin { get; set; }
        public MixAction Action { get; set; }
    }
}
