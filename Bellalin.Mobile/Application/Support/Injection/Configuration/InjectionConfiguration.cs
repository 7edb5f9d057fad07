using System;

namespace Bellalin.Mobile.Application.Support.Injection.Configuration
{
    public class InjectionConfiguration
    {
    }
}
