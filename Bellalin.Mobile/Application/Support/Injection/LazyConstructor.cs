/*
 * Hands each Construct call straight to the container given at construction, so a holder can build
 * concrete types later without keeping the container itself.
 */
using System;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.Application.Support.Injection
{
    public class LazyConstructor : ILazyConstructor
    {
        private readonly IAppContainer _container;

        public LazyConstructor(IAppContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public object Construct(Type type) => _container.Construct(type);
    }
}
