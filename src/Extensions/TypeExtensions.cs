using System;

namespace Jalbeno.Framework.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Returns true if the given type is a CLR numeric type
        /// </summary>
        public static bool IsNumeric(this Type myType)
        {
            // Primitive types also include IntPtr and UIntPtr. A nullable type counts by its
            // underlying type, Nullable<int> for example.
            myType = Nullable.GetUnderlyingType(myType) ?? myType;
            if (myType.IsPrimitive || myType == typeof(decimal))
            {
                return myType != typeof(char) && myType != typeof(bool);
            }
            return false;
        }

        /// <summary>
        /// Value types get their zero value, for example 0 or false; reference types get null.
        /// </summary>
        public static Object GetDefault(this Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Returns true if the type is a nullable enumeration
        /// </summary>
        public static bool IsNullableEnum(this Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            return (u != null) && u.IsEnum;
        }

        /// <summary>
        /// Returns true if the type is nullable (Nullable(of x)).
        /// </summary>
        public static bool IsNullable(this Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            return (u != null);
        }
    }
}
