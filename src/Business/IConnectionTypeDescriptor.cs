/*
 * Declares what a connection type descriptor exposes, building on ITypeDescriptor: names,
 * keywords, installation path details, default and per-sub-type images, a culture change hook and
 * a type test. The generic form fixes the connection type as N and the editor as a WinForms
 * UserControl U. It then adds a typed IsOfType overload beside the object-based one, so an
 * implementer supplies both.
 */
namespace Daldevel.RemoteDesktopManager.Business {
    using Daldevel.RemoteDesktopManager.Business.DataSources;
	using System.Drawing;

    public interface IConnectionTypeDescriptor : ITypeDescriptor {
        string[] ConnectionSubTypeValues { get; }
        string ConnectionTypeName { get; }
        Image DefaultLargeImage { get; }
        Image DefaultSmallImage { get; }
        InstallationPathInfo[] InstallationPathInfos { get; }
        bool IsSystem { get; }
        string[] Keywords { get; }
        string Name { get; }
        string TypeID { get; }
		void CultureChanged();
        Image GetLargeImage(string connectionSubType);
        Image GetSmallImage(string connectionSubType);
        bool IsOfType(object connectionType, string connectionSubType);
    }

	public interface IConnectionTypeDescriptor<N, U> : IConnectionTypeDescriptor, ITypeDescriptor where U : System.Windows.Forms.UserControl{
        N ConnectionType { get; }
        U CreateEditor(ConnectionEditMode connectionEditMode);
        bool IsOfType(N connectionType, string connectionSubType);
    }
}
