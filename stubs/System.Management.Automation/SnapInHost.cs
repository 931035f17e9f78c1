// Stand-in for the PowerShell host: loads a snap-in, finds a cmdlet by the name it registered,
// sets the cmdlet's parameters by name and runs it, returning what it wrote.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;

namespace System.Management.Automation
{
    public class SnapInHost
    {
        public SnapInHost(CustomPSSnapIn snapIn)
        {
            this.SnapIn = snapIn;
        }

        public CustomPSSnapIn SnapIn { get; private set; }

        public DefaultCommandRuntime Invoke(string commandName, IDictionary<string, object> parameters = null)
        {
            CmdletConfigurationEntry entry = this.SnapIn.Cmdlets.FirstOrDefault(c => string.Equals(c.Name, commandName, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                throw new ArgumentException(string.Format("The term '{0}' is not recognized as the name of a cmdlet.", commandName), "commandName");

            return Invoke((Cmdlet)Activator.CreateInstance(entry.ImplementingType), parameters);
        }

        public static DefaultCommandRuntime Invoke(Cmdlet cmdlet, IDictionary<string, object> parameters = null)
        {
            // Mandatory is never checked, so a parameter left out keeps its default, where
            // PowerShell would ask for it or fail.
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                    SetParameter(cmdlet, parameter.Key, parameter.Value);
            }

            cmdlet.CommandRuntime = new DefaultCommandRuntime();
            cmdlet.Invoke();
            return cmdlet.CommandRuntime;
        }

        private static void SetParameter(Cmdlet cmdlet, string name, object value)
        {
            // Only the full property name matches, ignoring case; PowerShell also accepts aliases
            // and an unambiguous prefix of the name.
            PropertyInfo property = cmdlet.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.IsDefined(typeof(ParameterAttribute), true) && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
                throw new ArgumentException(string.Format("A parameter cannot be found that matches parameter name '{0}'.", name), "name");

            property.SetValue(cmdlet, Convert(value, property.PropertyType));
        }

        private static object Convert(object value, Type type)
        {
            if (type == typeof(SwitchParameter))
                return new SwitchParameter(value == null || System.Convert.ToBoolean(value));

            if (value == null || type.IsInstanceOfType(value))
                return value;

            if (type == typeof(System.Security.SecureString))
            {
                var secure = new System.Security.SecureString();
                foreach (char c in value.ToString())
                    secure.AppendChar(c);

                return secure;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()))
                return converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value);

            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
