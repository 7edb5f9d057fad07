/*
 * A class with no members; as shown, it carries no data or behaviour.
 */
using System;

namespace Bellalin.Mobile.Configuration
{
    public class EnvironmentConfigurationChangeOperation
    {
    }
}
