// Stand-in for Ixvonix.IxvonixCore.WX, the maker's wave-step enum that ZD_cDATA.drawWave switches on.
namespace Ixvonix.IxvonixCore
{
    public enum WX
    {
        H = 0,
        PLUS = 1,
        HH = 2,
        MINUS = 3
    }
}
