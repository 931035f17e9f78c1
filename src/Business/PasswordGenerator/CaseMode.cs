namespace Daldevel.RemoteDesktopManager.Business.PasswordGenerator
{
    /// <summary>
    /// Letter case of a pronounceable password: all lower, all upper, each syllable capitalized,
    /// each letter at random, or each letter at random with at least one of each case.
    /// </summary>
    public enum CaseMode
    {
        LowerCase,
        UpperCase,
        MixedCase,
        RandomCase,
        RandomMixedCase
    }
}
