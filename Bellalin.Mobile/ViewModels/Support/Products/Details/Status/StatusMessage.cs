namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Status
{
    /// <summary>
    /// A message on a product's status panel; MessageEmphasizedSubstring is the part of Message
    /// shown in bold.
    /// </summary>
    public class StatusMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string MessageEmphasizedSubstring { get; set; }
    }
}
