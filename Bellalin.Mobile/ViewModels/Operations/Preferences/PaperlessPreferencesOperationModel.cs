/*
 * Carries the callbacks through which PaperlessPreferencesOperation reports each stage: loading,
 * retrieval success or failure, saving, and the update result. It also carries links that take a
 * policy or account number. The operation invokes them without null checks; update failure is a
 * synchronous Action, and the others return tasks.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Communication;

namespace Bellalin.Mobile.ViewModels.Operations.Preferences
{
    public class PaperlessPreferencesOperationModel
    {
        public Func<string, Task> BellalinOnlineAction { get; set; }

        public Func<string, Task> EditMyMoneyPreferencesOnlineAction { get; set; }

        public Func<Task> LoadingPreferencesAction { get; set; }

        public Func<Task> RetrievalFailedAction { get; set; }

        public Func<Task> RetrievalFailedOnwardJourneyAction { get; set; }

        public Func<Task> RetrievalSuccessAction { get; set; }

        public Func<Task> SavingPreferencesAction { get; set; }

        public Action UpdateFailedAction { get; set; }

        // Takes what to run once the user has seen the success message, and the preferences saved.
        public Func<Func<Task>, CommunicationPreferences, Task> UpdateSuccessAction { get; set; }
    }
}
