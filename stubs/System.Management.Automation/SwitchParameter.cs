// Stand-in for PowerShell's System.Management.Automation: a parameter that is on when named.
namespace System.Management.Automation
{
    /// <summary>
    /// Unlike PowerShell's SwitchParameter, this stub has no static Present property and no ==
    /// operator.
    /// </summary>
    public struct SwitchParameter
    {
        private readonly bool isPresent;

        public SwitchParameter(bool isPresent)
        {
            this.isPresent = isPresent;
        }

        public bool IsPresent
        {
            get { return this.isPresent; }
        }

        public static implicit operator bool(SwitchParameter switchParameter)
        {
            return switchParameter.isPresent;
        }

        public static implicit operator SwitchParameter(bool value)
        {
            return new SwitchParameter(value);
        }

        public bool ToBool()
        {
            return this.isPresent;
        }

        public override string ToString()
        {
            return this.isPresent.ToString();
        }
    }
}
