// Stand-in for the Citrix ICA client type library (WFICALib): only the colour depth setting the
// Citrix entries store.
namespace WFICALib
{
    public enum ICAColorDepth
    {
        Color256 = 2,
        Color16Bit = 4,
        Color24Bit = 8
    }
}
