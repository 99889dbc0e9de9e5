using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for feature
    /// </summary>
    public interface IFeatureRepo
    {
        /// <summary>
        /// Gets all featuire records
        /// </summary>
        /// <returns><see cref="Feature">List of feature containers</see></returns>
        Task<List<Feature>> GetFeaturesAsync();
    }
}
