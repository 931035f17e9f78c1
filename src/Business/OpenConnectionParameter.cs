/*
 * Options for opening a connection: the mode, whether to focus the application, and an optional
 * jump connection. The parameterless constructor uses the Default mode, and both constructors turn
 * focusing on. Clone copies the options and replaces Jump with the result of Jump.Clone(false)
 * instead of sharing the reference.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
	public class OpenConnectionParameter
	{
		public OpenConnectionParameter() : this(OpenConnectionMode.Default) { }

		public OpenConnectionParameter(OpenConnectionMode mode)
		{
			this.FocusApplication = true;
			this.Mode = mode;
		}

		public bool FocusApplication { get; set; }
		public Connection Jump { get; set; }

		public OpenConnectionMode Mode { get; set; }

		public OpenConnectionParameter Clone()
		{
			OpenConnectionParameter obj = this.MemberwiseClone() as OpenConnectionParameter;
			if (obj == null) return null;
			obj.Jump = this.Jump == null ? null : this.Jump.Clone(false);
			return obj;
		}
	}
}
