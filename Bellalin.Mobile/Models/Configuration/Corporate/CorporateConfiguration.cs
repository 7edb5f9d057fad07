/*
 * An empty corporate configuration class; as shown, it holds no settings.
 */
using System;

namespace Bellalin.Mobile.Models.Configuration.Corporate
{
    public class CorporateConfiguration
    {
    }
}
