/*
 * Finds the first item in a sequence whose name matches exactly, or returns the default when none
 * does.
 */
using System.Collections.Generic;
using System.Linq;

public static class ExtensionsForNamedEntity
{
    public static T Lookup<T>(this IEnumerable<T> list, string name) where T : NamedEntity
    {
        return list.FirstOrDefault(n => n.name == name);
    }
}
