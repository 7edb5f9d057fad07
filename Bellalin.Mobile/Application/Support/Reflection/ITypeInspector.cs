using System;

namespace Bellalin.Mobile.Application.Support.Reflection
{
    public interface ITypeInspector
    {
    }
}
