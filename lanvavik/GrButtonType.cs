/*
 * Bit flags for graph caption buttons. Each constant is a distinct power of two, so callers
 * combine them with OR into one mask, and AddButtons tests that mask bit by bit.
 */
namespace lanvavik
{
    public class GrButtonType
    {
        public static int AUTOSCALE_BT = 0x0001;
        public static int YSCALE_INCR_BT = 0x0002;
        public static int YSCALE_DECR_BT = 0x0004;
        public static int XSCALE_INCR_BT = 0x0008;
        public static int XSCALE_DECR_BT = 0x0010;
        public static int ZOOM_BT = 0x0020;
        public static int PACER_AUDIO = 0x0040;
        public static int SCORE_AUDIO = 0x0080;
    }
}
