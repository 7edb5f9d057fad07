namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A product held on the MyMoney platform; shown through its platform account instead.
    /// </summary>
    public class MyMoneyProduct : Product
    {
    }
}
