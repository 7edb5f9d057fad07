/*
 * Accepts an action to run after a web page loads for a named operation.
 */
using System;

namespace SolsaVia.Core.Services
{
    public interface IWebPageHandler
    {
        void ExecuteAfterWebPageLoaded(string operationName, Action<string> webLoadedAction);
    }
}
