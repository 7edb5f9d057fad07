using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// One change made in the manage-beneficiaries journey: a beneficiary added, the one at Index
    /// edited, or the one at Index removed (indexes into the list as it stood when the change was
    /// made). The list shown and submitted is the existing one with every change applied in turn.
    /// </summary>
    public class ModifiedBeneficiary
    {
        public BeneficiaryModification Modification { get; set; }

        public int Index { get; set; }

        public Beneficiary Beneficiary { get; set; }

        public static IList<Beneficiary> Apply(IEnumerable<Beneficiary> existing, IEnumerable<ModifiedBeneficiary> modifications)
        {
            var beneficiaries = (existing ?? Enumerable.Empty<Beneficiary>()).ToList();
            foreach (var change in modifications ?? Enumerable.Empty<ModifiedBeneficiary>())
            {
                switch (change.Modification)
                {
                    case BeneficiaryModification.Added:
                        beneficiaries.Add(change.Beneficiary);
                        break;
                    case BeneficiaryModification.Edited:
                        beneficiaries[change.Index] = change.Beneficiary;
                        break;
                    case BeneficiaryModification.Removed:
                        beneficiaries.RemoveAt(change.Index);
                        break;
                }
            }

            return beneficiaries;
        }
    }

    public enum BeneficiaryModification
    {
        Added,
        Edited,
        Removed
    }
}
