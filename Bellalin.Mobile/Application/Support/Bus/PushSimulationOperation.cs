/*
 * Declares PushSimulationOperation, a class with no members or state.
 */
using System;

namespace Bellalin.Mobile.Application.Support.Bus
{
    public class PushSimulationOperation
    {
    }
}
