/*
 * Builds lists of items for a numeric type id and returns them as plain objects together with
 * their element type, with display labels available from a separate map. Id 0 is the one entry in
 * both maps; it loads the challenges for the current user's brand and localizes each name to the
 * app culture.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared.Abstract;
using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Shared;

public class GenericListFactory : IGenericListFactory
{
    private readonly IChallengeRepo _challengeRepo;
    private readonly AppStateService _appState;

    public GenericListFactory(IChallengeRepo challengeRepo, AppStateService appState)
    {
        _challengeRepo = challengeRepo;
        _appState = appState;
    }

    /// <summary>
    /// GetTypeMap and GetLabelMap hand out these same static instances rather than copies.
    /// </summary>
    private static readonly Dictionary<int, Type> typeIdToTypeMap = new()
        {
            { 0, typeof(ChallengeDTO) }
        };

    private static readonly Dictionary<int, string> typeIdToLabelNameMap = new()
        {
            { 0, "Challenge:" }
        };

    public Dictionary<int, Type> GetTypeMap() => typeIdToTypeMap;

    public Dictionary<int, string> GetLabelMap() => typeIdToLabelNameMap;

    public async Task<Tuple<List<object>, Type>> GenerateListAndTypeAsync(int typeId)
    {
        if (!typeIdToTypeMap.TryGetValue(typeId, out var targetType))
        {
            throw new InvalidOperationException($"Unsupported typeId: {typeId}.");
        }

        List<object> items;

        // An id that is in the map but has no branch here still ends in the exception below.
        if (typeId == 0 && targetType == typeof(ChallengeDTO))
        {
            items = (await GenerateListForType0()).Cast<object>().ToList();
        }
        else
        {
            throw new InvalidOperationException($"Unsupported combination of typeId {typeId} and type {targetType}.");
        }

        return Tuple.Create(items, targetType);
    }

    private async Task<List<ChallengeDTO>> GenerateListForType0()
    {
        // User.Brand must be set, because its BrandId is the query argument.
        var challenges = await _challengeRepo.GetChallengesByBrandStoreChallengeGroupId(_appState.User.Brand!.BrandId);

        foreach (var challenge in challenges)
        {
            challenge.LocalizedName = Localizer.Localize(challenge.Names, _appState.Culture);
        }

        return challenges.ToList();
    }
}
