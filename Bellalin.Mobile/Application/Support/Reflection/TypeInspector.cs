/*
 * Keeps public instance properties with both accessors, leaving out indexers such as this[int],
 * which have index parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Bellalin.Mobile.Application.Support.Reflection
{
    public class TypeInspector : ITypeInspector
    {
        public IList<PropertyInfo> GetProperties(Type type)
            => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .ToList();
    }
}
