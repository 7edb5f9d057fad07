namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    // Guides linked from the snapshot's explore-more step, opened as unauthenticated web journeys.
    public static class SnapshotUrls
    {
        public const string InvestmentLossPdf = "https://www.insurer.example/documents/pensions/understanding-investment-losses.pdf";

        public const string InvestmentLossMyMoneyPdf = "https://www.insurer.example/documents/mymoney/understanding-investment-losses.pdf";
    }
}
