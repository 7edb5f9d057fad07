using System;

namespace Bellalin.Mobile.Application.Support.Injection
{
    /// <summary>
    /// Marks a property that the container sets, after the constructor has run, on every object it
    /// builds (property injection).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class InjectIntoAttribute : Attribute
    {
    }
}
