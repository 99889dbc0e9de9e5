/*
 * Holds a fixed catalogue of 138 time zones as a JSON array inside a verbatim string, and turns it
 * into a List<Timezone> on demand through Json.NET. Callers read the static Timezones property.
 * Its getter parses the private _timeZonesJson field again on every access, so no parsed list is
 * cached or shared between callers. Each JSON object carries a timezoneId, a display name that
 * begins with the UTC offset in parentheses, and a sortIndex. Entries run by offset from
 * (UTC-12:00) at sortIndex 0 to (UTC+14:00) at sortIndex 137, and array order equals sortIndex
 * order.
 */
using App_ConsoleDx.Models;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// The class is static, so it cannot be instantiated or inherited, and it needs no setup before
/// use. Every caller in the process reads the same _timeZonesJson text. ExcludeFromCodeCoverage
/// keeps this class out of code-coverage results and changes nothing at run time.
/// </summary>
[ExcludeFromCodeCoverage]
public static class TimeZonesStore
{
    /// <summary>
    /// Exposes the catalogue as a mutable List&lt;Timezone&gt;. The getter builds a new list each
    /// time, so a caller that sorts, filters, adds or removes items changes only its own copy. A
    /// later read of Timezones still returns all 138 entries in sortIndex order. In return, two
    /// reads never yield the same list instance, so reference comparisons between results are
    /// false. Code that reads the property inside a loop also pays for a full parse on each
    /// iteration, so keep the result in a local when it is used more than once.
    /// </summary>
    public static List<Timezone> Timezones
    {
        // No lazy field or lock is involved, because the getter keeps no state of its own to
        // guard. Concurrent reads from several threads each parse the same string independently
        // and cannot interfere with one another. An edit that breaks the JSON text fails here, at
        // the first read, rather than when the class is loaded, because the string is parsed only
        // inside this getter.
        get
        {
            // JsonConvert.DeserializeObject maps each JSON object to a Timezone. Under Json.NET's
            // default rules, keys such as timezoneId and sortIndex match properties
            // case-insensitively, and keys with no matching property are skipped rather than
            // rejected. The resulting list keeps the array order, so element i has sortIndex i;
            // for example, element 45 is the UTC entry. Text edited into invalid JSON would make
            // this line throw a Json.NET exception on every read. Text reduced to the bare literal
            // null would make the property return null instead of a list.
            return JsonConvert.DeserializeObject<List<Timezone>>(_timeZonesJson);
        }
    }

    /// <summary>
    /// This is a verbatim string, so each doubled quote stands for one quote in the JSON and the
    /// text spans lines without escapes. Within one offset, entries run alphabetically by the text
    /// after the prefix, as in the -06:00 run from Central America (13) to Saskatchewan (17).
    /// Non-hour offsets sit in the same sequence: Newfoundland -03:30 at 31, Nepal +05:45 at 91,
    /// Chatham Islands +12:45 at 133. The bare UTC entry (45) falls between Cabo Verde at -01:00
    /// (44) and Dublin at +00:00 (46). After inserting an entry, renumber every later sortIndex so
    /// the values stay gap-free, unique and equal to array position.
    /// </summary>
    private static string _timeZonesJson = @"[
    {
        ""timezoneId"": ""Dateline Standard Time"",
        ""name"": ""(UTC-12:00) International Date Line West"",
        ""sortIndex"": 0
    },
    {
        ""timezoneId"": ""UTC-11"",
        ""name"": ""(UTC-11:00) Coordinated Universal Time-11"",
        ""sortIndex"": 1
    },
    {
        ""timezoneId"": ""Aleutian Standard Time"",
        ""name"": ""(UTC-10:00) Aleutian Islands"",
        ""sortIndex"": 2
    },
    {
        ""timezoneId"": ""Hawaiian Standard Time"",
        ""name"": ""(UTC-10:00) Hawaii"",
        ""sortIndex"": 3
    },
    {
        ""timezoneId"": ""Marquesas Standard Time"",
        ""name"": ""(UTC-09:30) Marquesas Islands"",
        ""sortIndex"": 4
    },
    {
        ""timezoneId"": ""Alaskan Standard Time"",
        ""name"": ""(UTC-09:00) Alaska"",
        ""sortIndex"": 5
    },
    {
        ""timezoneId"": ""UTC-09"",
        ""name"": ""(UTC-09:00) Coordinated Universal Time-09"",
        ""sortIndex"": 6
    },
    {
        ""timezoneId"": ""Pacific Standard Time (Mexico)"",
        ""name"": ""(UTC-08:00) Baja California"",
        ""sortIndex"": 7
    },
    {
        ""timezoneId"": ""UTC-08"",
        ""name"": ""(UTC-08:00) Coordinated Universal Time-08"",
        ""sortIndex"": 8
    },
    {
        ""timezoneId"": ""Pacific Standard Time"",
        ""name"": ""(UTC-08:00) Pacific Time (US & Canada)"",
        ""sortIndex"": 9
    },
    {
        ""timezoneId"": ""US Mountain Standard Time"",
        ""name"": ""(UTC-07:00) Arizona"",
        ""sortIndex"": 10
    },
    {
        ""timezoneId"": ""Mountain Standard Time (Mexico)"",
        ""name"": ""(UTC-07:00) Chihuahua, La Paz, Mazatlan"",
        ""sortIndex"": 11
    },
    {
        ""timezoneId"": ""Mountain Standard Time"",
        ""name"": ""(UTC-07:00) Mountain Time (US & Canada)"",
        ""sortIndex"": 12
    },
    {
        ""timezoneId"": ""Central America Standard Time"",
        ""name"": ""(UTC-06:00) Central America"",
        ""sortIndex"": 13
    },
    {
        ""timezoneId"": ""Central Standard Time"",
        ""name"": ""(UTC-06:00) Central Time (US & Canada)"",
        ""sortIndex"": 14
    },
    {
        ""timezoneId"": ""Easter Island Standard Time"",
        ""name"": ""(UTC-06:00) Easter Island"",
        ""sortIndex"": 15
    },
    {
        ""timezoneId"": ""Central Standard Time (Mexico)"",
        ""name"": ""(UTC-06:00) Guadalajara, Mexico City, Monterrey"",
        ""sortIndex"": 16
    },
    {
        ""timezoneId"": ""Canada Central Standard Time"",
        ""name"": ""(UTC-06:00) Saskatchewan"",
        ""sortIndex"": 17
    },
    {
        ""timezoneId"": ""SA Pacific Standard Time"",
        ""name"": ""(UTC-05:00) Bogota, Lima, Quito, Rio Branco"",
        ""sortIndex"": 18
    },
    {
        ""timezoneId"": ""Eastern Standard Time (Mexico)"",
        ""name"": ""(UTC-05:00) Chetumal"",
        ""sortIndex"": 19
    },
    {
        ""timezoneId"": ""Eastern Standard Time"",
        ""name"": ""(UTC-05:00) Eastern Time (US & Canada)"",
        ""sortIndex"": 20
    },
    {
        ""timezoneId"": ""Haiti Standard Time"",
        ""name"": ""(UTC-05:00) Haiti"",
        ""sortIndex"": 21
    },
    {
        ""timezoneId"": ""Cuba Standard Time"",
        ""name"": ""(UTC-05:00) Havana"",
        ""sortIndex"": 22
    },
    {
        ""timezoneId"": ""US Eastern Standard Time"",
        ""name"": ""(UTC-05:00) Indiana (East)"",
        ""sortIndex"": 23
    },
    {
        ""timezoneId"": ""Turks And Caicos Standard Time"",
        ""name"": ""(UTC-05:00) Turks and Caicos"",
        ""sortIndex"": 24
    },
    {
        ""timezoneId"": ""Paraguay Standard Time"",
        ""name"": ""(UTC-04:00) Asuncion"",
        ""sortIndex"": 25
    },
    {
        ""timezoneId"": ""Atlantic Standard Time"",
        ""name"": ""(UTC-04:00) Atlantic Time (Canada)"",
        ""sortIndex"": 26
    },
    {
        ""timezoneId"": ""Venezuela Standard Time"",
        ""name"": ""(UTC-04:00) Caracas"",
        ""sortIndex"": 27
    },
    {
        ""timezoneId"": ""Central Brazilian Standard Time"",
        ""name"": ""(UTC-04:00) Cuiaba"",
        ""sortIndex"": 28
    },
    {
        ""timezoneId"": ""SA Western Standard Time"",
        ""name"": ""(UTC-04:00) Georgetown, La Paz, Manaus, San Juan"",
        ""sortIndex"": 29
    },
    {
        ""timezoneId"": ""Pacific SA Standard Time"",
        ""name"": ""(UTC-04:00) Santiago"",
        ""sortIndex"": 30
    },
    {
        ""timezoneId"": ""Newfoundland Standard Time"",
        ""name"": ""(UTC-03:30) Newfoundland"",
        ""sortIndex"": 31
    },
    {
        ""timezoneId"": ""Tocantins Standard Time"",
        ""name"": ""(UTC-03:00) Araguaina"",
        ""sortIndex"": 32
    },
    {
        ""timezoneId"": ""E. South America Standard Time"",
        ""name"": ""(UTC-03:00) Brasilia"",
        ""sortIndex"": 33
    },
    {
        ""timezoneId"": ""SA Eastern Standard Time"",
        ""name"": ""(UTC-03:00) Cayenne, Fortaleza"",
        ""sortIndex"": 34
    },
    {
        ""timezoneId"": ""Argentina Standard Time"",
        ""name"": ""(UTC-03:00) City of Buenos Aires"",
        ""sortIndex"": 35
    },
    {
        ""timezoneId"": ""Greenland Standard Time"",
        ""name"": ""(UTC-03:00) Greenland"",
        ""sortIndex"": 36
    },
    {
        ""timezoneId"": ""Montevideo Standard Time"",
        ""name"": ""(UTC-03:00) Montevideo"",
        ""sortIndex"": 37
    },
    {
        ""timezoneId"": ""Magallanes Standard Time"",
        ""name"": ""(UTC-03:00) Punta Arenas"",
        ""sortIndex"": 38
    },
    {
        ""timezoneId"": ""Saint Pierre Standard Time"",
        ""name"": ""(UTC-03:00) Saint Pierre and Miquelon"",
        ""sortIndex"": 39
    },
    {
        ""timezoneId"": ""Bahia Standard Time"",
        ""name"": ""(UTC-03:00) Salvador"",
        ""sortIndex"": 40
    },
    {
        ""timezoneId"": ""UTC-02"",
        ""name"": ""(UTC-02:00) Coordinated Universal Time-02"",
        ""sortIndex"": 41
    },
    {
        ""timezoneId"": ""Mid-Atlantic Standard Time"",
        ""name"": ""(UTC-02:00) Mid-Atlantic - Old"",
        ""sortIndex"": 42
    },
    {
        ""timezoneId"": ""Azores Standard Time"",
        ""name"": ""(UTC-01:00) Azores"",
        ""sortIndex"": 43
    },
    {
        ""timezoneId"": ""Cape Verde Standard Time"",
        ""name"": ""(UTC-01:00) Cabo Verde Is."",
        ""sortIndex"": 44
    },
    {
        ""timezoneId"": ""UTC"",
        ""name"": ""(UTC) Coordinated Universal Time"",
        ""sortIndex"": 45
    },
    {
        ""timezoneId"": ""GMT Standard Time"",
        ""name"": ""(UTC+00:00) Dublin, Edinburgh, Lisbon, London"",
        ""sortIndex"": 46
    },
    {
        ""timezoneId"": ""Greenwich Standard Time"",
        ""name"": ""(UTC+00:00) Monrovia, Reykjavik"",
        ""sortIndex"": 47
    },
    {
        ""timezoneId"": ""W. Europe Standard Time"",
        ""name"": ""(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna"",
        ""sortIndex"": 48
    },
    {
        ""timezoneId"": ""Central Europe Standard Time"",
        ""name"": ""(UTC+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague"",
        ""sortIndex"": 49
    },
    {
        ""timezoneId"": ""Romance Standard Time"",
        ""name"": ""(UTC+01:00) Brussels, Copenhagen, Madrid, Paris"",
        ""sortIndex"": 50
    },
    {
        ""timezoneId"": ""Morocco Standard Time"",
        ""name"": ""(UTC+01:00) Casablanca"",
        ""sortIndex"": 51
    },
    {
        ""timezoneId"": ""Sao Tome Standard Time"",
        ""name"": ""(UTC+01:00) Sao Tome"",
        ""sortIndex"": 52
    },
    {
        ""timezoneId"": ""Central European Standard Time"",
        ""name"": ""(UTC+01:00) Sarajevo, Skopje, Warsaw, Zagreb"",
        ""sortIndex"": 53
    },
    {
        ""timezoneId"": ""W. Central Africa Standard Time"",
        ""name"": ""(UTC+01:00) West Central Africa"",
        ""sortIndex"": 54
    },
    {
        ""timezoneId"": ""Jordan Standard Time"",
        ""name"": ""(UTC+02:00) Amman"",
        ""sortIndex"": 55
    },
    {
        ""timezoneId"": ""GTB Standard Time"",
        ""name"": ""(UTC+02:00) Athens, Bucharest"",
        ""sortIndex"": 56
    },
    {
        ""timezoneId"": ""Middle East Standard Time"",
        ""name"": ""(UTC+02:00) Beirut"",
        ""sortIndex"": 57
    },
    {
        ""timezoneId"": ""Egypt Standard Time"",
        ""name"": ""(UTC+02:00) Cairo"",
        ""sortIndex"": 58
    },
    {
        ""timezoneId"": ""E. Europe Standard Time"",
        ""name"": ""(UTC+02:00) Chisinau"",
        ""sortIndex"": 59
    },
    {
        ""timezoneId"": ""Syria Standard Time"",
        ""name"": ""(UTC+02:00) Damascus"",
        ""sortIndex"": 60
    },
    {
        ""timezoneId"": ""West Bank Standard Time"",
        ""name"": ""(UTC+02:00) Gaza, Hebron"",
        ""sortIndex"": 61
    },
    {
        ""timezoneId"": ""South Africa Standard Time"",
        ""name"": ""(UTC+02:00) Harare, Pretoria"",
        ""sortIndex"": 62
    },
    {
        ""timezoneId"": ""FLE Standard Time"",
        ""name"": ""(UTC+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius"",
        ""sortIndex"": 63
    },
    {
        ""timezoneId"": ""Israel Standard Time"",
        ""name"": ""(UTC+02:00) Jerusalem"",
        ""sortIndex"": 64
    },
    {
        ""timezoneId"": ""Kaliningrad Standard Time"",
        ""name"": ""(UTC+02:00) Kaliningrad"",
        ""sortIndex"": 65
    },
    {
        ""timezoneId"": ""Sudan Standard Time"",
        ""name"": ""(UTC+02:00) Khartoum"",
        ""sortIndex"": 66
    },
    {
        ""timezoneId"": ""Libya Standard Time"",
        ""name"": ""(UTC+02:00) Tripoli"",
        ""sortIndex"": 67
    },
    {
        ""timezoneId"": ""Namibia Standard Time"",
        ""name"": ""(UTC+02:00) Windhoek"",
        ""sortIndex"": 68
    },
    {
        ""timezoneId"": ""Arabic Standard Time"",
        ""name"": ""(UTC+03:00) Baghdad"",
        ""sortIndex"": 69
    },
    {
        ""timezoneId"": ""Turkey Standard Time"",
        ""name"": ""(UTC+03:00) Istanbul"",
        ""sortIndex"": 70
    },
    {
        ""timezoneId"": ""Arab Standard Time"",
        ""name"": ""(UTC+03:00) Kuwait, Riyadh"",
        ""sortIndex"": 71
    },
    {
        ""timezoneId"": ""Belarus Standard Time"",
        ""name"": ""(UTC+03:00) Minsk"",
        ""sortIndex"": 72
    },
    {
        ""timezoneId"": ""Russian Standard Time"",
        ""name"": ""(UTC+03:00) Moscow, St. Petersburg"",
        ""sortIndex"": 73
    },
    {
        ""timezoneId"": ""E. Africa Standard Time"",
        ""name"": ""(UTC+03:00) Nairobi"",
        ""sortIndex"": 74
    },
    {
        ""timezoneId"": ""Iran Standard Time"",
        ""name"": ""(UTC+03:30) Tehran"",
        ""sortIndex"": 75
    },
    {
        ""timezoneId"": ""Arabian Standard Time"",
        ""name"": ""(UTC+04:00) Abu Dhabi, Muscat"",
        ""sortIndex"": 76
    },
    {
        ""timezoneId"": ""Astrakhan Standard Time"",
        ""name"": ""(UTC+04:00) Astrakhan, Ulyanovsk"",
        ""sortIndex"": 77
    },
    {
        ""timezoneId"": ""Azerbaijan Standard Time"",
        ""name"": ""(UTC+04:00) Baku"",
        ""sortIndex"": 78
    },
    {
        ""timezoneId"": ""Russia Time Zone 3"",
        ""name"": ""(UTC+04:00) Izhevsk, Samara"",
        ""sortIndex"": 79
    },
    {
        ""timezoneId"": ""Mauritius Standard Time"",
        ""name"": ""(UTC+04:00) Port Louis"",
        ""sortIndex"": 80
    },
    {
        ""timezoneId"": ""Saratov Standard Time"",
        ""name"": ""(UTC+04:00) Saratov"",
        ""sortIndex"": 81
    },
    {
        ""timezoneId"": ""Georgian Standard Time"",
        ""name"": ""(UTC+04:00) Tbilisi"",
        ""sortIndex"": 82
    },
    {
        ""timezoneId"": ""Volgograd Standard Time"",
        ""name"": ""(UTC+04:00) Volgograd"",
        ""sortIndex"": 83
    },
    {
        ""timezoneId"": ""Caucasus Standard Time"",
        ""name"": ""(UTC+04:00) Yerevan"",
        ""sortIndex"": 84
    },
    {
        ""timezoneId"": ""Afghanistan Standard Time"",
        ""name"": ""(UTC+04:30) Kabul"",
        ""sortIndex"": 85
    },
    {
        ""timezoneId"": ""West Asia Standard Time"",
        ""name"": ""(UTC+05:00) Ashgabat, Tashkent"",
        ""sortIndex"": 86
    },
    {
        ""timezoneId"": ""Ekaterinburg Standard Time"",
        ""name"": ""(UTC+05:00) Ekaterinburg"",
        ""sortIndex"": 87
    },
    {
        ""timezoneId"": ""Pakistan Standard Time"",
        ""name"": ""(UTC+05:00) Islamabad, Karachi"",
        ""sortIndex"": 88
    },
    {
        ""timezoneId"": ""India Standard Time"",
        ""name"": ""(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi"",
        ""sortIndex"": 89
    },
    {
        ""timezoneId"": ""Sri Lanka Standard Time"",
        ""name"": ""(UTC+05:30) Sri Jayawardenepura"",
        ""sortIndex"": 90
    },
    {
        ""timezoneId"": ""Nepal Standard Time"",
        ""name"": ""(UTC+05:45) Kathmandu"",
        ""sortIndex"": 91
    },
    {
        ""timezoneId"": ""Central Asia Standard Time"",
        ""name"": ""(UTC+06:00) Astana"",
        ""sortIndex"": 92
    },
    {
        ""timezoneId"": ""Bangladesh Standard Time"",
        ""name"": ""(UTC+06:00) Dhaka"",
        ""sortIndex"": 93
    },
    {
        ""timezoneId"": ""Omsk Standard Time"",
        ""name"": ""(UTC+06:00) Omsk"",
        ""sortIndex"": 94
    },
    {
        ""timezoneId"": ""Myanmar Standard Time"",
        ""name"": ""(UTC+06:30) Yangon (Rangoon)"",
        ""sortIndex"": 95
    },
    {
        ""timezoneId"": ""SE Asia Standard Time"",
        ""name"": ""(UTC+07:00) Bangkok, Hanoi, Jakarta"",
        ""sortIndex"": 96
    },
    {
        ""timezoneId"": ""Altai Standard Time"",
        ""name"": ""(UTC+07:00) Barnaul, Gorno-Altaysk"",
        ""sortIndex"": 97
    },
    {
        ""timezoneId"": ""W. Mongolia Standard Time"",
        ""name"": ""(UTC+07:00) Hovd"",
        ""sortIndex"": 98
    },
    {
        ""timezoneId"": ""North Asia Standard Time"",
        ""name"": ""(UTC+07:00) Krasnoyarsk"",
        ""sortIndex"": 99
    },
    {
        ""timezoneId"": ""N. Central Asia Standard Time"",
        ""name"": ""(UTC+07:00) Novosibirsk"",
        ""sortIndex"": 100
    },
    {
        ""timezoneId"": ""Tomsk Standard Time"",
        ""name"": ""(UTC+07:00) Tomsk"",
        ""sortIndex"": 101
    },
    {
        ""timezoneId"": ""China Standard Time"",
        ""name"": ""(UTC+08:00) Beijing, Chongqing, Hong Kong, Urumqi"",
        ""sortIndex"": 102
    },
    {
        ""timezoneId"": ""North Asia East Standard Time"",
        ""name"": ""(UTC+08:00) Irkutsk"",
        ""sortIndex"": 103
    },
    {
        ""timezoneId"": ""Singapore Standard Time"",
        ""name"": ""(UTC+08:00) Kuala Lumpur, Singapore"",
        ""sortIndex"": 104
    },
    {
        ""timezoneId"": ""W. Australia Standard Time"",
        ""name"": ""(UTC+08:00) Perth"",
        ""sortIndex"": 105
    },
    {
        ""timezoneId"": ""Taipei Standard Time"",
        ""name"": ""(UTC+08:00) Taipei"",
        ""sortIndex"": 106
    },
    {
        ""timezoneId"": ""Ulaanbaatar Standard Time"",
        ""name"": ""(UTC+08:00) Ulaanbaatar"",
        ""sortIndex"": 107
    },
    {
        ""timezoneId"": ""Aus Central W. Standard Time"",
        ""name"": ""(UTC+08:45) Eucla"",
        ""sortIndex"": 108
    },
    {
        ""timezoneId"": ""Transbaikal Standard Time"",
        ""name"": ""(UTC+09:00) Chita"",
        ""sortIndex"": 109
    },
    {
        ""timezoneId"": ""Tokyo Standard Time"",
        ""name"": ""(UTC+09:00) Osaka, Sapporo, Tokyo"",
        ""sortIndex"": 110
    },
    {
        ""timezoneId"": ""North Korea Standard Time"",
        ""name"": ""(UTC+09:00) Pyongyang"",
        ""sortIndex"": 111
    },
    {
        ""timezoneId"": ""Korea Standard Time"",
        ""name"": ""(UTC+09:00) Seoul"",
        ""sortIndex"": 112
    },
    {
        ""timezoneId"": ""Yakutsk Standard Time"",
        ""name"": ""(UTC+09:00) Yakutsk"",
        ""sortIndex"": 113
    },
    {
        ""timezoneId"": ""Cen. Australia Standard Time"",
        ""name"": ""(UTC+09:30) Adelaide"",
        ""sortIndex"": 114
    },
    {
        ""timezoneId"": ""AUS Central Standard Time"",
        ""name"": ""(UTC+09:30) Darwin"",
        ""sortIndex"": 115
    },
    {
        ""timezoneId"": ""E. Australia Standard Time"",
        ""name"": ""(UTC+10:00) Brisbane"",
        ""sortIndex"": 116
    },
    {
        ""timezoneId"": ""AUS Eastern Standard Time"",
        ""name"": ""(UTC+10:00) Canberra, Melbourne, Sydney"",
        ""sortIndex"": 117
    },
    {
        ""timezoneId"": ""West Pacific Standard Time"",
        ""name"": ""(UTC+10:00) Guam, Port Moresby"",
        ""sortIndex"": 118
    },
    {
        ""timezoneId"": ""Tasmania Standard Time"",
        ""name"": ""(UTC+10:00) Hobart"",
        ""sortIndex"": 119
    },
    {
        ""timezoneId"": ""Vladivostok Standard Time"",
        ""name"": ""(UTC+10:00) Vladivostok"",
        ""sortIndex"": 120
    },
    {
        ""timezoneId"": ""Lord Howe Standard Time"",
        ""name"": ""(UTC+10:30) Lord Howe Island"",
        ""sortIndex"": 121
    },
    {
        ""timezoneId"": ""Bougainville Standard Time"",
        ""name"": ""(UTC+11:00) Bougainville Island"",
        ""sortIndex"": 122
    },
    {
        ""timezoneId"": ""Russia Time Zone 10"",
        ""name"": ""(UTC+11:00) Chokurdakh"",
        ""sortIndex"": 123
    },
    {
        ""timezoneId"": ""Magadan Standard Time"",
        ""name"": ""(UTC+11:00) Magadan"",
        ""sortIndex"": 124
    },
    {
        ""timezoneId"": ""Norfolk Standard Time"",
        ""name"": ""(UTC+11:00) Norfolk Island"",
        ""sortIndex"": 125
    },
    {
        ""timezoneId"": ""Sakhalin Standard Time"",
        ""name"": ""(UTC+11:00) Sakhalin"",
        ""sortIndex"": 126
    },
    {
        ""timezoneId"": ""Central Pacific Standard Time"",
        ""name"": ""(UTC+11:00) Solomon Is., New Caledonia"",
        ""sortIndex"": 127
    },
    {
        ""timezoneId"": ""Russia Time Zone 11"",
        ""name"": ""(UTC+12:00) Anadyr, Petropavlovsk-Kamchatsky"",
        ""sortIndex"": 128
    },
    {
        ""timezoneId"": ""New Zealand Standard Time"",
        ""name"": ""(UTC+12:00) Auckland, Wellington"",
        ""sortIndex"": 129
    },
    {
        ""timezoneId"": ""UTC+12"",
        ""name"": ""(UTC+12:00) Coordinated Universal Time+12"",
        ""sortIndex"": 130
    },
    {
        ""timezoneId"": ""Fiji Standard Time"",
        ""name"": ""(UTC+12:00) Fiji"",
        ""sortIndex"": 131
    },
    {
        ""timezoneId"": ""Kamchatka Standard Time"",
        ""name"": ""(UTC+12:00) Petropavlovsk-Kamchatsky - Old"",
        ""sortIndex"": 132
    },
    {
        ""timezoneId"": ""Chatham Islands Standard Time"",
        ""name"": ""(UTC+12:45) Chatham Islands"",
        ""sortIndex"": 133
    },
    {
        ""timezoneId"": ""UTC+13"",
        ""name"": ""(UTC+13:00) Coordinated Universal Time+13"",
        ""sortIndex"": 134
    },
    {
        ""timezoneId"": ""Tonga Standard Time"",
        ""name"": ""(UTC+13:00) Nuku'alofa"",
        ""sortIndex"": 135
    },
    {
        ""timezoneId"": ""Samoa Standard Time"",
        ""name"": ""(UTC+13:00) Samoa"",
        ""sortIndex"": 136
    },
    {
        ""timezoneId"": ""Line Islands Standard Time"",
        ""name"": ""(UTC+14:00) Kiritimati Island"",
        ""sortIndex"": 137
    }
]";
}
