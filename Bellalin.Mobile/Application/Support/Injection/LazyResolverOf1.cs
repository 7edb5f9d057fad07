/*
 * Fixes T at the type level and forwards each Resolve to the container's GetInstance, so the name
 * alone picks among T's registrations.
 */
using System;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.Application.Support.Injection
{
    public class LazyResolver<T> : ILazyResolver<T>
    {
        private readonly IAppContainer _container;

        public LazyResolver(IAppContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public T Resolve(string name = null) => _container.GetInstance<T>(name);
    }
}
