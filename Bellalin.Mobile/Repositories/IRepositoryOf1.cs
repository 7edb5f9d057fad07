using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// A local store holding any number of records of a model type, one table per stored type.
    /// </summary>
    public interface IRepository<T>
    {
        Task<IList<TDerivedModel>> Get<TDerivedModel>(Expression<Func<TDerivedModel, bool>> predicate = null)
            where TDerivedModel : T, new();

        Task<bool> Add<TDerivedModel>(IEnumerable<TDerivedModel> models) where TDerivedModel : T, new();

        Task<bool> RemoveAll<TDerivedModel>() where TDerivedModel : T, new();
    }
}
