using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bellalin.Mobile.Application.Support.Reflection
{
    public interface ITypeInspector
    {
        /// <summary>The type's public instance properties that can be read and written, in declaration order.</summary>
        IList<PropertyInfo> GetProperties(Type type);
    }
}
