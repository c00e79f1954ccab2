/*
 * Lets enum fields be marked Hidden. Enum2.GetValues returns an enum type's values in
 * Enum.GetValues order, leaving out those whose member, found by the value's name, carries that
 * attribute.
 */
using System;
using System.Linq;
using System.Reflection;

namespace System {
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = false)]
    public class HiddenAttribute : Attribute {
    }

    public class Enum2
    {
        public static Array GetValues(Type enumType)
        {
            Array values = Enum.GetValues(enumType);
            return (from Enum v in values
                    where !(from attr in enumType.GetMember(v.ToString()).First().GetCustomAttributes(typeof(HiddenAttribute), false)
                            select attr).Any()
                    select v).ToArray();
        }
    }
}
