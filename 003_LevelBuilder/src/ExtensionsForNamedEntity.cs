/*
 * Returns the first entity in a sequence whose name equals the given string exactly, or the
 * default value when none matches.
 */
using System.Collections.Generic;
using System.Linq;

public static class ExtensionsForNamedEntity
{
    public static T Lookup<T>(this IEnumerable<T> list, string name) where T : NamedEntity
    {
        return list.FirstOrDefault((n) => n.name == name);
    }
}
