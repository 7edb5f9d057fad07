/*
 * Which part of a home is covered, or All; Unknown is the default.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum HomeCoverType
    {
        Unknown,
        Buildings,
        Contents,
        All
    }
}
