/*
 * Reads a non-public instance field by name from any object and casts its value to the requested
 * type.
 */
using System.Runtime.CompilerServices;
using System.Reflection;

internal static class ReflectionUtils
{
        public static T GetPrivateField<T>(this object obj, string field)
        {
            FieldInfo fieldInfo = obj.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
            return (T) fieldInfo.GetValue(obj);
        }

}
