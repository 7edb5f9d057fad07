/*
 * Starts the app, then builds a BddShortcutRunner over the assembly that holds
 * RegisteredUserShortcut and takes shortcuts by name. It then reads the results back through the
 * repositories that the started app's container resolves, so the shortcuts and the checks touch
 * the same SQLite store. The first test seeds a user and deregisters it; the second expects the
 * seeding shortcut to reject an activity that is not onboarded.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using Newtonsoft.Json.Linq;
using SolsaVia.Bdd.Support.Shortcuts;
using SolsaVia.Core.Models;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The BDD shortcuts seed and clear the local store through the
    /// started app's container and its SQLite-backed repositories.</summary>
    [Collection(AppCollection.Name)]
    public class BddShortcutTests
    {
        [Fact]
        public async Task RegisteredUserShortcutSeedsAnOnboardedUserAndDeregisterRemovesIt()
        {
            using (var platform = new TestPlatform())
            {
                platform.StartApp();
                var runner = new BddShortcutRunner(new[] { typeof(RegisteredUserShortcut).Assembly });

                // A null parameter takes the shortcut's default seeding.
                await runner.TakeShortcut(ShortcutNames.RegisteredUser, null);

                var container = AppContainerProxy.Instance;
                var user = await container.GetInstance<IBasicRepository<AppUser>>().Get<AppUser>();
                Assert.Equal("Shortcut User", user.Username);
                // Both onboarding flags must be set for the seeded user to count as onboarded.
                Assert.True((await container.GetInstance<IBasicRepository<UserActivity>>().Get<UserActivity>()).OnboardingCompleted);
                Assert.True((await container.GetInstance<IBasicRepository<AppUserActivity>>().Get<AppUserActivity>()).SecurityFeatureOnboardingCompleted);

                await runner.TakeShortcut(ShortcutNames.DeregisterUser, null);

                // Deregistering removes the AppUser row entirely, not only its fields.
                Assert.False(await container.GetInstance<IBasicRepository<AppUser>>().DoesExist<AppUser>());
            }
        }

        [Fact]
        public async Task RegisteredUserShortcutWithActivityThatIsNotOnboardedFailsItsValidation()
        {
            using (var platform = new TestPlatform())
            {
                platform.StartApp();
                var runner = new BddShortcutRunner(new[] { typeof(RegisteredUserShortcut).Assembly });

                // Passing LoginCount 2 as the shortcut's parameter must fail its validation with
                // BddShortcutException, and not seed a user half-onboarded.
                await Assert.ThrowsAsync<BddShortcutException>(() => runner.TakeShortcut(ShortcutNames.RegisteredUser, JObject.Parse("{ \"LoginCount\": 2 }")));
            }
        }
    }
}
