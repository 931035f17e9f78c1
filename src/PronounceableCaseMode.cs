/*
 * Letter case modes for pronounceable passwords, LowerCase being 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PronounceableCaseMode
    {
        LowerCase,
        UpperCase,
        MixedCase,
        RandomCase,
        RandomMixedCase
    }
}
