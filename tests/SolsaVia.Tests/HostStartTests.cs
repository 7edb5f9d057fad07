using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The app starts on the host runner as on a device — the
    /// Application, the launcher splash screen, Setup, App, AppStart — and a first run ends on the
    /// onboarding carousel.</summary>
    [Collection(AppCollection.Name)]
    public class HostStartTests
    {
        [Fact]
        public void FirstRunStartsAtTheOnboardingCarousel()
        {
            using (var app = new Session())
            {
                app.Runner.PrintScreen();

                Assert.Equal("AppCarouselView", app.Top);
                Assert.Contains("== AppCarouselView", app.Printed);
            }
        }
    }
}
