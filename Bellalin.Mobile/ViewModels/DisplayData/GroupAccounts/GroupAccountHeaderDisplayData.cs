namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    /// <summary>
    /// Top of a group account screen: two title and value pairs.
    /// </summary>
    public class GroupAccountHeaderDisplayData : BaseDisplayData
    {
        public string TitleOne { get; set; }

        public string ValueOne { get; set; }

        public string TitleTwo { get; set; }

        public string ValueTwo { get; set; }
    }
}
