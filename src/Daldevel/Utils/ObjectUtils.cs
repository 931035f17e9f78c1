/*
 * Null checks wrapped as methods, so they can be passed as method-group predicates.
 */
namespace Daldevel.Utils
{
    public static class ObjectUtils
    {
        public static bool IsNotNull(object value)
        {
            return value != null;
        }

        public static bool IsNull(object value)
        {
            return value == null;
        }
    }
}
