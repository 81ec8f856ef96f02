/*
 * Typed wrappers over reflection attribute lookup: the array form casts the lookup result to T[],
 * and the single form returns the first match or null, searching inherited attributes unless told
 * otherwise.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Jalbeno.Framework.Extensions
{
    public static class MemberInfoExtensions
    {
        public static T[] GetCustomAttributes<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            return (T[])member.GetCustomAttributes(typeof(T), inherit);
        }

        public static T GetCustomAttribute<T>(this MemberInfo member)
          where T : Attribute
        {
            return GetCustomAttribute<T>(member, true);
        }

        public static T GetCustomAttribute<T>(this MemberInfo member, bool includeInherited)
           where T : Attribute
        {
            return member.GetCustomAttributes(typeof (T), includeInherited).FirstOrDefault() as T;
        }
    }
}
