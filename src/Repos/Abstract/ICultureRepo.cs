using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for culture
    /// </summary>
    public interface ICultureRepo
    {
        /// <summary>
        /// Gets all culture records
        /// </summary>
        /// <param name="brandId">id of brand to load culture values for</param>
        /// <returns><see cref="Culture">List of Culture containers</see></returns>
        Task<List<Culture>> GetCulturesAsync(string brandId);
    }
}
