/*
 * Describes the kinds of terminal macro script a user can pick. Each descriptor pairs a display
 * name with a TerminalScriptType value and small and large images, and can build a settings editor
 * for its kind. The abstract base stores these values and sorts descriptors by name. The three
 * concrete kinds pass their fixed name, type and images to the base constructor, and each
 * overrides CreateEditor to return its own settings frame bound to itself.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class BaseTerminalScriptTypeDescriptor : IComparable, ITypeDescriptor
    {
        private string internalConnectionSubType;

        /// <summary>
        /// Type and TypeValue both receive the same enum value; TypeValue holds it boxed as object
        /// and, unlike Type, derived classes may replace it.
        /// </summary>
        protected BaseTerminalScriptTypeDescriptor(string name, TerminalScriptType type, Image smallImage, Image largeImage)
        {
            TypeValue = type;
            SubType = string.Empty;
            this.Name = name;
            this.Type = type;
            this.DefaultLargeImage = largeImage;
            this.DefaultSmallImage = smallImage;
        }

        public virtual Image DefaultLargeImage { get; private set; }

        public virtual Image DefaultSmallImage { get; private set; }

        public string Name { get; protected set; }

        public string SubType
        {
            get { return StringUtils.NullToEmpty(internalConnectionSubType); }
            protected set { internalConnectionSubType = value; }
        }

        public TerminalScriptType Type { get; private set; }

        public object TypeValue { get; protected set; }


        /// <summary>
        /// Orders descriptors by Name with an ordinal, case-sensitive comparison. For the three
        /// concrete kinds this gives Commands, Script file, Typing macro, since 'C' (67) precedes
        /// 'S' (83) and 'T' (84). Any object that is not a descriptor, including null, makes this
        /// instance sort first (-1).
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            BaseTerminalScriptTypeDescriptor b = obj as BaseTerminalScriptTypeDescriptor;

            if (b == null)
            {
                return -1;
            }

            return string.CompareOrdinal(this.Name, b.Name);
        }


        /// <summary>
        /// The base returns null, so callers must check the result for kinds that do not override
        /// it.
        /// </summary>
        public virtual FreBaseTerminalScriptTypeSettings CreateEditor()
        {
            return null;
        }


        /// <summary>
        /// The default is an empty array, not null, so callers can enumerate the result without a
        /// check.
        /// </summary>
        public virtual string[] GetSubModes()
        {
            return new string[0];
        }


        public override string ToString()
        {
            return this.Name;
        }
    }

    public class TypingMacroTerminalScriptTypeDescriptor : BaseTerminalScriptTypeDescriptor
    {
        public TypingMacroTerminalScriptTypeDescriptor()
            : base("Typing macro", TerminalScriptType.TypingMacro, Resources.MacroScriptTypingMacroSmall, Resources.MacroScriptTypingMacroLarge)
        {

        }

        public override FreBaseTerminalScriptTypeSettings CreateEditor()
        {
            return new FreTypingMacroTerminalScriptTypeSettings(this);
        }
    }

    public class ScriptFileTerminalScriptTypeDescriptor : BaseTerminalScriptTypeDescriptor
    {
        public ScriptFileTerminalScriptTypeDescriptor()
            : base("Script file", TerminalScriptType.ScriptFile, Resources.MacroScriptVBScriptSmall, Resources.MacroScriptVBScriptLarge)
        {

        }

        public override FreBaseTerminalScriptTypeSettings CreateEditor()
        {
            return new FreScriptFileTerminalScriptTypeSettings(this);
        }
    }

    public class CommandsTerminalScriptTypeDescriptor : BaseTerminalScriptTypeDescriptor
    {
        public CommandsTerminalScriptTypeDescriptor()
            : base("Commands", TerminalScriptType.Commands,Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {

        }

        public override FreBaseTerminalScriptTypeSettings CreateEditor()
        {
            return new FreCommandsTerminalScriptTypeSettings(this);
        }
    }   
}
