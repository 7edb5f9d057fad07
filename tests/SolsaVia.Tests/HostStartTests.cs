using System.IO;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 1, 2 and 4: the app starts on the host runner as on a device — the
    /// Application, the launcher splash screen, Setup, App, AppStart — and a first run ends on the
    /// onboarding carousel.</summary>
    [Collection(AppCollection.Name)]
    public class HostStartTests
    {
        [Fact]
        public void FirstRunStartsAtTheOnboardingCarousel()
        {
            var output = new StringWriter();
            var runner = HostRunner.Start(output, new StringWriter());
            using (runner.Server)
            {
                runner.PrintScreen();

                Assert.Equal("AppCarouselView", runner.Host.TopActivity.GetType().Name);
                Assert.Contains("== AppCarouselView", output.ToString());
            }
        }
    }
}
