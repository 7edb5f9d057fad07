using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Components.Crypto;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;

namespace Bellalin.Mobile.Components.Injection.Module
{
    /// <summary>
    /// The platform-neutral components. The platform registers what needs the device:
    /// INativeSqliteConnectionFactory (e.g. a FileSqliteConnectionFactory over its app data folder),
    /// IKeyValueStore, ISecureStorage, IMainThreadComponent and the rest.
    /// </summary>
    public class ComponentsModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<ICrypto, AesCrypto>();
            container.LazyRegisterInstance<ISqlite, SqliteDatabase>();
            container.LazyRegisterInstance<IDataStore, SqliteDataStore>();
        }
    }
}
