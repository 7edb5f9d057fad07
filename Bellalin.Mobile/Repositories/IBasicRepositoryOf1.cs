using System.Threading.Tasks;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// A local store holding at most one record of a model type (or of a type derived from it).
    /// </summary>
    public interface IBasicRepository<T>
    {
        Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : T, new();

        Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : T, new();

        Task<bool> Remove<TDerivedModel>() where TDerivedModel : T, new();

        Task<bool> Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : T, new();
    }
}
