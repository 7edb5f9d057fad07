/*
 * Holds the asynchronous actions the retirement age sections run from their links and buttons.
 * Three of them (call us, forecaster and change of age) take a string argument, and the other four
 * take none.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public class YourRetirementAgeOperationModel
    {
        public Func<string, Task> CallUsAction { get; set; }

        public Func<Task> RetirementInformationTappedAction { get; set; }

        public Func<string, Task> RetirementForecasterAction { get; set; }

        public Func<Task> RetirementPlannerAction { get; set; }

        public Func<string, Task> ChangeRetirementAgeAction { get; set; }

        public Func<Task> NonProtectedRightsTappedAction { get; set; }

        public Func<Task> FormerProtectedRightsTappedAction { get; set; }
    }
}
