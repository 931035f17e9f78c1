namespace Daldevel
{
    /// <summary>
    /// Windows message numbers.
    /// </summary>
    public enum WindowMessage
    {
        WM_MOUSEACTIVATE = 0x0021,
        WM_SYSCOMMAND = 0x0112,
        WM_HOTKEY = 0x0312
    }
}
