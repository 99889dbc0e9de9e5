using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Challenges
    /// </summary>
    public interface IChallengeRepo
    {
        /// <summary>
        /// Gets the challenges of a brand; despite the method name, only the brand ID is passed.
        /// </summary>
        Task<IEnumerable<ChallengeDTO>> GetChallengesByBrandStoreChallengeGroupId(string brandId);
    }
}
