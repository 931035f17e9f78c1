using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Daldevel.Utils
{
    public static class ReflectionUtils
    {
        #region Constants

        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        #endregion

        #region Properties

        /// <summary>
        /// The full path of the program's executable.
        /// </summary>
        public static string AssemblyExecutable
        {
            get
            {
                Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                return assembly.Location;
            }
        }

        /// <summary>
        /// The folder of the program's executable.
        /// </summary>
        public static string AssemblyFilePath
        {
            get { return Path.GetDirectoryName(AssemblyExecutable); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The names of the public instance properties of T.
        /// </summary>
        public static string[] GetProperties<T>()
        {
            return typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(p => p.Name).ToArray();
        }

        public static PropertyInfo GetPropertyPropertyInfo(object target, string propertyName)
        {
            return target == null ? null : FindProperty(target.GetType(), propertyName);
        }

        /// <summary>
        /// The value of a property, public or not; null when the object has no such property.
        /// </summary>
        public static object GetPropertyValue(object target, string propertyName)
        {
            PropertyInfo property = GetPropertyPropertyInfo(target, propertyName);
            return property == null ? null : property.GetValue(target, null);
        }

        /// <summary>
        /// The value of a field, looked for in the object's type and, with searchBaseTypes, its
        /// base types (private fields of a base type are not visible from the derived type).
        /// </summary>
        public static object ReadFieldValue(object target, string fieldName, bool searchBaseTypes)
        {
            if (target == null)
            {
                return null;
            }

            for (Type type = target.GetType(); type != null; type = searchBaseTypes ? type.BaseType : null)
            {
                FieldInfo field = type.GetField(fieldName, InstanceMembers | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }

            return null;
        }

        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            PropertyInfo property = GetPropertyPropertyInfo(target, propertyName);
            if (property == null)
            {
                throw new MissingMemberException(target?.GetType().FullName, propertyName);
            }

            property.SetValue(target, value, null);
        }

        private static PropertyInfo FindProperty(Type type, string propertyName)
        {
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(propertyName, InstanceMembers | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property;
                }
            }

            return null;
        }

        #endregion
    }
}
