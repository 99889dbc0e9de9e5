/*
 * Serves fixed store data by keeping JSON text in static strings and turning it into DTOs with
 * Newtonsoft.Json each time a property is read. Every getter parses its own string anew, so each
 * read returns new objects that a caller may change without affecting what the next caller gets.
 * Nothing is cached, and the properties can be read in any order.
 */
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store;

[ExcludeFromCodeCoverage]
public static partial class StoresStore {
    /// <summary>
    /// A JSON array of two stores; the second entry omits devEnv, so that property keeps its
    /// default value on the second StoreDTO after parsing.
    /// </summary>
    static string StoresJson = "[{\"storeNo\":500,\"storeName\":\"Hillside\",\"address\":{\"stateProv\":\"NH\",\"postalCode\":\"03458\"},\"storeZone\":\"N\",\"subZone\":\"NH\",\"taxStoreId\":2818,\"authorizedAgentStore\":\"2316 - Sample Cycles\",\"brand\":[\"Brand One\",\"Brand Two\",\"Brand Three\",\"Brand Four\"],\"devEnv\":\"ST02\",\"lastUpdateTime\":\"2022-02-08\"},{\"storeNo\":1750,\"storeName\":\"Harbor\",\"address\":{\"stateProv\":\"CT\",\"postalCode\":\"06050\"},\"storeZone\":\"S\",\"subZone\":\"CCS\",\"taxStoreId\":4506,\"authorizedAgentStore\":\"4507 - Sample Bikes\", \"brand\":[\"Brand Two\"],\"lastUpdateTime\":\"2022-02-07\"}]";

    /// <summary>
    /// A single object, not an array, read only by PosStore below.
    /// </summary>
    static string PosStoreJson = "{\"storeNo\":1005,\"itStub\":\"CR20559\",\"registerNo\":8,\"businessDayDate\":\"2020-08-20\",\"storeName\":\"Sample_Store_1577038813290277000\"}";

    static string RemoteStationJson = "{\"context\":{\"rpcid\":\"uuid\",\"response\":{\"client_id\":\"CLIENT_ID_PLACEHOLDER\",\"name\":\"sample_device\"},\"time\":1712599142.177508},\"exp\":1712602742,\"clients\":[{\"client_name\":\"Platypus\",\"client_order\":1,\"client_id\":\"CLIENT_ID_PLACEHOLDER\"}],\"dbhealth\":{\"last_update\":\"2024-04-08 18:25:42\",\"running\":\"1\",\"table_name\":\"test\",\"total_rows\":\"9\",\"updated_rows\":\"0\"},\"pos\":{\"asset_number\":\"50004564\",\"datasource_url\":\"https://datasource.example\",\"device_client_id\":\"CLIENT_ID_PLACEHOLDER\",\"device_name\":\"sample_device\",\"lane_number\":\"1\",\"name\":\"DEV\",\"store_description\":\"SYSTEMS TESTING\",\"store_number\":\"1005\"},\"sql\":{\"SQLDriver\":\"ODBC+Driver+17+for+SQL+Server\",\"SQLDatabase\":\"DevToConsole\",\"SQLPort\":\"1433\",\"SQLServerLoginId\":\"SQLReceiver\",\"SQLServerFQDN\":\"203.0.113.10\"},\"updates\":{\"output_csv\":\"https://remote-data.example/v1/remote-data/assets/ASSET_ID_PLACEHOLDER?Format=CSV&Download=true\",\"url\":\"https://updates.example/data/STOCK.csv\"}}";

    public static List<StoreDTO> Stores {
        get {
            // Parses the whole array on every read, so two reads give two separate lists with
            // equal content.
            return JsonConvert.DeserializeObject<List<StoreDTO>>(StoresJson);
        }
    }

    public static StorePosDTO PosStore {
        get {
            // Deserializes one StorePosDTO rather than a list, matching the single object in
            // PosStoreJson.
            return JsonConvert.DeserializeObject<StorePosDTO>(PosStoreJson);
        }
    }

    public static RemoteStationResponseDTO RemoteStation {
        get {
            // Rebuilds the whole nested object graph from RemoteStationJson on every access, so
            // repeated reads in a loop repeat the full parse.
            return JsonConvert.DeserializeObject<RemoteStationResponseDTO>(RemoteStationJson);
        }
    }
}
