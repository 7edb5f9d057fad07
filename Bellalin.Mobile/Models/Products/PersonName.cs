/*
 * A person's title, first name and last name, held separately.
 */
namespace Bellalin.Mobile.Models.Products
{
    public class PersonName
    {
        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
