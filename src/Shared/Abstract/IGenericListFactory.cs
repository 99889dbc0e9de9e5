using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Shared.Abstract
{
    /// <summary>
    /// Describes an interface for the generic list. 
    /// </summary>
    public interface IGenericListFactory
    {
        /// <summary>
        /// Maps the types
        /// </summary>
        Dictionary<int, Type> GetTypeMap();

        /// <summary>
        /// Maps the lables
        /// </summary>
        Dictionary<int, string> GetLabelMap();

        /// <summary>
        /// Generates the list and type
        /// </summary>
        Task<Tuple<List<object>, Type>> GenerateListAndTypeAsync(int typeId);
    }
}
