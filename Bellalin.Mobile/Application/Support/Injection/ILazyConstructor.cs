using System;

namespace Bellalin.Mobile.Application.Support.Injection
{
    /// <summary>
    /// Builds a new object of a concrete type through the container (constructor and property
    /// injection), whether or not the type is registered.
    /// </summary>
    public interface ILazyConstructor
    {
        object Construct(Type type);
    }
}
