/*
 * Model-typed HTTP calls: GET returns a result typed by the model, while POST, PUT and PATCH take
 * typed arguments but return results without a model type; adding and removing headers return a
 * ChangeHeaderResult without a Task.
 */
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Http
{
    public interface IHttpManager
    {
        Task<GetModelResult<TModel>> GetModelAsync<TModel>(GetModelArgs<TModel> args);

        Task<PostModelResult> PostModelAsync<TModel>(PostModelArgs<TModel> args);

        Task<PutModelResult> PutModelAsync<TModel>(PutModelArgs<TModel> args);

        Task<PatchModelResult> PatchModelAsync<TModel>(PatchModelArgs<TModel> args);

        ChangeHeaderResult AddToHeader(ChangeHeaderArgs args);

        ChangeHeaderResult RemoveFromHeader(ChangeHeaderArgs args);
    }
}
