/*
 * Each Resolve call goes to the container's GetInstance at that moment, so whatever is registered
 * then, not at construction, is what the caller gets.
 */
using System;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.Application.Support.Injection
{
    public class LazyResolver : ILazyResolver
    {
        private readonly IAppContainer _container;

        public LazyResolver(IAppContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public T Resolve<T>(string name = null) => _container.GetInstance<T>(name);
    }
}
