/*
 * Declares a class with no members, so it holds no state and does nothing.
 */
using System;

namespace Bellalin.Mobile.Application.Configuration
{
    public class MyDriveConfigurationOperation
    {
    }
}
