/*
 * Provides the base for describing a quick script type, with its display name, its enum value, an
 * optional sub-type and default images. Subclasses override CreateEditor and GetSubModes, and
 * instances sort by name through CompareTo.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public abstract class BaseQuickScriptTypeDescriptor : IComparable, ITypeDescriptor
	{
		#region Variables

		private string internalConnectionSubType;

		#endregion

		#region Constructors

		/// <summary>
		/// TypeValue receives the same enum value as Type, boxed as an object.
		/// </summary>
		protected BaseQuickScriptTypeDescriptor(String name, QuickScriptType type, Image smallImage, Image largeImage)
		{
			TypeValue = type;
			SubType = string.Empty;
			Name = name;
			Type = type;

			DefaultLargeImage = largeImage;
			DefaultSmallImage = smallImage;
		}

		#endregion

		#region Properties

		public virtual Image DefaultLargeImage { get; private set; }

		public virtual Image DefaultSmallImage { get; private set; }

		public String Name { get; protected set; }

		/// <summary>
		/// A null sub-type is returned as an empty string, so callers never see null.
		/// </summary>
		public String SubType
		{
			get { return StringUtils.NullToEmpty(internalConnectionSubType); }
			protected set { internalConnectionSubType = value; }
		}

		public QuickScriptType Type { get; private set; }

		public Object TypeValue { get; protected set; }

		#endregion

		#region Methods

		/// <summary>
		/// Compares names ordinally, which is case-sensitive. Any object that is not a descriptor,
		/// including null, gives -1.
		/// </summary>
		public virtual Int32 CompareTo(Object obj)
		{
			BaseQuickScriptTypeDescriptor descriptor = obj as BaseQuickScriptTypeDescriptor;

			if (descriptor == null)
				return -1;

			return string.CompareOrdinal(Name, descriptor.Name);
		}

		/// <summary>
		/// The base returns null, meaning no settings editor, and GetSubModes returns an empty
		/// array.
		/// </summary>
		public virtual FreBaseQuickScriptTypeSettings CreateEditor()
		{
			return null;
		}

		public virtual String[] GetSubModes()
		{
			return new string[0];
		}

		public override String ToString()
		{
			return Name;
		}

		#endregion
	}
}
