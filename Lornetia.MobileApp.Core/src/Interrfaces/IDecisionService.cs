using Lornetia.MobileApp.Shared.Models;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Workflow decisions: firing an action and fetching by id and type.
    /// </summary>
    public interface IDecisionService
    {
        #region methods 

        /// <summary>
        /// Fires the action.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>undefined if not decision</returns>
        Task<DecisionModel> Fire(WorkflowTriggerModel model);

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        Task<DecisionModel> GetById(string id, string type);
        #endregion methods
    }
}
