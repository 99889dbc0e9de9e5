/*
 * Reads the database list from the API and maps each DTO into the console's DaltatixDatabase model
 * with ConsoleModelConvertor. It builds on the base repository's helpers.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Db;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos;

public class DbRepo : BaseRepo, IDbRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public DbRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler) : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <summary>
    /// Returns one model per DTO, in the order the API sent them. The returned list is never null.
    /// </summary>
    public async Task<List<DaltatixDatabase>> GetDatabasesAsync()
    {
        // The API speaks in DTOs; the console works with its own DaltatixDatabase model, converted
        // one by one below.
        List<DaltatixDatabaseDTO>? dtos = await ApiGetMethod<List<DaltatixDatabaseDTO>>("db");

        // A null reply from ApiGetMethod becomes an empty list, so callers can loop over the
        // result without checking for null.
        if (dtos != null)
        {
            return dtos.Select(x =>
            {
                return ConsoleModelConvertor.DaltatixDatabaseFromDTO(x);
            }).ToList();

        }
        return new List<DaltatixDatabase>();
    }
}
