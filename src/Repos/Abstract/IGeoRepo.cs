using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for geographic information
    /// </summary>
    public interface IGeoRepo
    {
        /// <summary>
        /// Gets all country records
        /// </summary>
        /// <returns><see cref="Country">List of country containers</see></returns>
        Task<List<Country>> GetCountriesAsync();
        /// <summary>
        /// Gets all region records for a given country
        /// </summary>
        /// <param name="countryId">Unique country ID to query</param>
        /// <returns><see cref="Region">List of region containers</see></returns>
        Task<List<Region>> GetRegionsByCountryAsync(short countryId);

        /// <summary>
        /// Gets all timezone records
        /// </summary>
        /// <returns><see cref="Timezone">List of timezone containers</see></returns>
        Task<List<Timezone>> GetTimezonesAsync();
    }
}
