using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Components.StoreEditor;

/// <summary>
/// Edit model of a new store: StoreGroupAction writes the chosen group actions into its
/// Store{X}GroupId properties, and the model is posted as it is.
/// </summary>
public class StoreEditModel : StorePos_CreateDTO
{
}
