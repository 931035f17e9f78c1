// Stand-in for the Remote Desktop client type library (MSTSCLib): the settings interfaces that the
// client controls hand out.
namespace MSTSCLib
{
    public interface IMsRdpClientAdvancedSettings5
    {
    }

    public interface IMsRdpClientAdvancedSettings6 : IMsRdpClientAdvancedSettings5
    {
    }

    public interface IMsRdpClientAdvancedSettings7 : IMsRdpClientAdvancedSettings6
    {
    }

    public interface IMsRdpClientAdvancedSettings8 : IMsRdpClientAdvancedSettings7
    {
    }

    public interface IMsRdpClientShell
    {
    }

    public interface IMsRdpClientTransportSettings2
    {
    }
}
