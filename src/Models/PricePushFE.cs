/*
 * Price push record that extends the typed push DTO with a null-safe destination store count,
 * status text and the price group name.
 */
namespace App_ConsoleDx.Models;

using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Extensions;
using System;
using System.Linq;

public class PricePushFE : PushTypedDTO<PricePushMeta, PricePushInfo>
{
    public int StoresCount { get { return (DestinationStoresList == null) ? 0 : DestinationStoresList.Count(); } }

    public string StatusStr { get { return Status.GetDescription(); } }
    public string PriceGroupName { get; set; }
}
