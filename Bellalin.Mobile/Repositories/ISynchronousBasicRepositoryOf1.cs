namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// The blocking form of <see cref="IBasicRepository{T}"/> for short-lived state shared between
    /// screens of one journey.
    /// </summary>
    public interface ISynchronousBasicRepository<T>
    {
        TDerivedModel Get<TDerivedModel>() where TDerivedModel : T, new();

        bool Remove<TDerivedModel>() where TDerivedModel : T, new();

        bool Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : T, new();
    }
}
