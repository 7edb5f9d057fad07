/*
 * One titled piece of an insight's advice; both strings may be null.
 */
namespace Bellalin.Mobile.Models.MyDrive
{
    public class InsightDetail
    {
        public string Title { get; set; }

        public string Content { get; set; }
    }
}
