using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Data access for Daltatix databases.
    /// </summary>
    public interface IDbRepo
    {
        /// <summary>
        /// Gets all Daltatix database records.
        /// </summary>
        Task<List<DaltatixDatabase>> GetDatabasesAsync();
    }
}
