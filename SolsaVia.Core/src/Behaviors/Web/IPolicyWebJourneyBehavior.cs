/*
 * Declares the web journey address builders for policy screens. Each member returns a Task<Uri>,
 * so callers must await it to get the address. Some members take the Product, one takes only a
 * documents reference string, and the rest take no arguments.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;
using MvvmCross;

namespace SolsaVia.Core.Behaviors.Web
{
    public interface IPolicyWebJourneyBehavior
    {
        Task<Uri> GeneratePolicyDocumentsJourney(Product product);

        Task<Uri> GenerateChangePolicyDetailsJourney(Product product);

        Task<Uri> GenerateViewPolicyDetailsJourney(Product product);

        Task<Uri> GenerateMotorPolicyClaimJourney();

        Task<Uri> GenerateHomePolicyClaimJourney();

        Task<Uri> GeneratePrivateHealthPolicyDocumentsJourney(string documentsReference);

        Task<Uri> GeneratePrivateHealthPolicyClaimJourney(Product product);

        Task<Uri> GeneratePrivateHealthPolicyChangeJourney(Product product);

        Task<Uri> GenerateLockedPolicyUnlockJourney();

        Task<Uri> GenerateOverviewJourney();
    }
}
