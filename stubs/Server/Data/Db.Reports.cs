// Stand-in for the brand's back end and its report engine: report groups and reports, the menus a
// report can be filtered by, challenges, and report rows computed from the request (stores, period,
// parameters) and this data. Sales figures are derived from a stable hash of store, day and item.
using System.Globalization;
using System.Text.Json;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Reports;

namespace ConsoleServer;

public partial class Db
{
    public const int DispersionMapId = 150087;

    static List<LocalizedText> En(string en, string es) => new() { new() { LanguageCode = "en-US", Text = en }, new() { LanguageCode = "es-MX", Text = es } };

    const string MenuParams = "[{\"paramType\":1,\"caption\":\"Period\",\"controlType\":0,\"colSpan\":12}," +
        "{\"paramType\":2,\"caption\":\"Menu\",\"controlType\":1,\"colSpan\":6,\"controlOptions\":{\"showAllOptionInList\":true}}," +
        "{\"paramType\":3,\"caption\":\"Item\",\"controlType\":1,\"colSpan\":6,\"controlOptions\":{\"showAllOptionInList\":true}}]";

    public readonly List<ReportGroupDTO> ReportGroups = new()
    {
        new() { Id = 1, LocalizedName = En("Sales", "Ventas"), Reports = new List<ReportDTO>
        {
            new() { Id = 101, LocalizedName = En("Sales Summary", "Resumen de ventas"), InterfaceId = 1 },
            new() { Id = 102, LocalizedName = En("Sales Export", "Exportar ventas"), InterfaceId = 6 },
            new() { Id = 103, LocalizedName = En("Menu Item Sales", "Ventas por artículo"), InterfaceId = 1, Params = MenuParams },
            new() { Id = 104, LocalizedName = En("Challenge Results", "Resultados de retos"), InterfaceId = 1, TypeId = 0 },
        } },
        new() { Id = 2, LocalizedName = En("Store", "Tienda"), IsPos = true, Reports = new List<ReportDTO>
        {
            new() { Id = 201, LocalizedName = En("Order Types", "Tipos de orden"), IsPos = true, InterfaceId = 1, HasFilter = true,
                Filters = new() { Filters = new List<Filter> { new() { Id = 1, Name = "Order Type" } } } },
            new() { Id = DispersionMapId, LocalizedName = En("Dispersion Map", "Mapa de dispersión"), IsPos = true, InterfaceId = 1 },
        } },
    };

    /// <summary>The values of the reports' filter 1, "Order Type": the order types.</summary>
    public List<FilterData> OrderTypeFilter(string? culture) =>
        OrderTypes.Select(t => new FilterData { FilterId = 1, Id = t.OrderTypeId, Name = Text(t.Names, culture) }).ToList();

    /// <summary>Menus and their items (id, name).</summary>
    public readonly List<(MenuDTO Menu, List<ItemDTO> Items)> Menus = new()
    {
        (new() { MenuId = 1, Name = "Lunch Menu" }, new() { Item(11, "Cheese Pizza", "Pizza de queso"), Item(12, "Pepperoni Pizza", "Pizza de pepperoni"), Item(13, "Garden Salad", "Ensalada") }),
        (new() { MenuId = 2, Name = "Dinner Menu" }, new() { Item(21, "Lasagna", "Lasaña"), Item(22, "Chicken Alfredo", "Pollo Alfredo"), Item(23, "Tiramisu", "Tiramisú") }),
        (new() { MenuId = 3, Name = "Drinks" }, new() { Item(31, "Soda", "Refresco"), Item(32, "Iced Tea", "Té helado") }),
    };

    static ItemDTO Item(int id, string en, string es) => new() { ItemId = id, Names = En(en, es) };

    public readonly List<ChallengeDTO> Challenges = new()
    {
        new() { Id = 1, Names = En("Upsell Drinks", "Vender bebidas") },
        new() { Id = 2, Names = En("Fast Delivery", "Entrega rápida") },
    };

    public ReportDTO? FindReport(int id) => ReportGroups.SelectMany(g => g.Reports).FirstOrDefault(r => r.Id == id);

    /// <summary>A stable number 0..modulo-1 for the given parts.</summary>
    static int Hash(int modulo, params object[] parts)
    {
        uint h = 2166136261;
        foreach (var c in string.Join("|", parts)) h = (h ^ c) * 16777619;
        return (int)(h % (uint)modulo);
    }

    /// <summary>Where a store is: a point near Sacramento picked from its key.</summary>
    public (double Lat, double Lng) StoreLocation(string key) => (38.4 + Hash(400, key, "lat") / 1000.0, -121.6 + Hash(400, key, "lng") / 1000.0);

    string StoreName(string key) => Stores.FirstOrDefault(s => s.StoreKey == key)?.Name ?? key;

    static List<DateTime> Days(ReportRequest r)
    {
        DateTime Parse(string? s) => DateTime.TryParseExact(s, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : DateTime.Today;
        var (start, end) = (Parse(r.StartDate1), Parse(r.EndDate1));
        return Enumerable.Range(0, Math.Clamp((end - start).Days + 1, 0, 400)).Select(i => start.AddDays(i)).ToList();
    }

    static int[] Ids(ReportRequest r, string name) =>
        r.CustomParams?.TryGetValue(name, out var v) == true && v is JsonElement { ValueKind: JsonValueKind.String } e ? JsonSerializer.Deserialize<int[]>(e.GetString()!)! : Array.Empty<int>();

    static ReportHeader H(string text, string? sortBy = null, int align = 1, int groupCol = 0) => new() { HText = text, SortBy = sortBy, Align = align, ColSpan = 1, GroupCol = groupCol };
    static ReportStyle S(string format, int align = 1, int tgc = 0, int groupCol = 0, string? tt = null) => new() { Format = format, Align = align, TGC = tgc, GroupCol = groupCol, TT = tt };
    static Dictionary<string, object> Row(params object[] cells) => cells.Select((c, i) => (c, i)).ToDictionary(x => $"c{x.i + 1}", x => x.c);

    /// <summary>The report the request asks for; null for an unknown report.</summary>
    public ReportSP? RunReport(ReportRequest r)
    {
        var report = FindReport(r.ReportId ?? 0);
        if (report == null) return null;
        var days = Days(r);
        var stores = r.StoreKeys ?? new();
        var data = new ReportData();
        var rows = new List<Dictionary<string, object>>();
        switch (report.Id)
        {
            case 101:
            case 102:
                var grouped = report.Id == 101;
                foreach (var s in stores)
                    foreach (var d in days)
                    {
                        int orders = 20 + Hash(60, s, d.Date);
                        decimal sales = orders * (8 + Hash(700, s, d.Date, "ticket") / 100m);
                        rows.Add(Row(StoreName(s), d.ToString("yyyy-MM-dd"), orders, sales, Math.Round(sales / orders, 2)));
                    }
                data.Headers.Add(new() { H("Store", null, 1, grouped ? 1 : 0), H("Date", "c2"), H("Orders", "c3", 3), H("Net Sales", "c4", 3), H("Avg Ticket", "c5", 3) });
                data.Style = new() { S("S", 1, 0, grouped ? 1 : 0), S("D", 1, 0, 0, grouped ? "Store Total" : null), S("I", 3, 1), S("$", 3, 1), S("$", 3) };
                data.Footer.Add(Footer(rows, "Total", 3, 4));
                break;
            case 103:
                var menus = Ids(r, "menus");
                var items = Ids(r, "items");
                var chosen = Menus.Where(m => menus.Length == 0 || menus.Contains(-1) || menus.Contains(m.Menu.MenuId))
                    .SelectMany(m => m.Items).Where(i => items.Length == 0 || items.Contains(-1) || items.Contains(i.ItemId)).ToList();
                foreach (var s in stores)
                    foreach (var i in chosen)
                    {
                        int qty = days.Sum(d => Hash(15, s, d.Date, i.ItemId));
                        rows.Add(Row(StoreName(s), Text(i.Names, r.CultureCode), qty, qty * (4 + i.ItemId % 10)));
                    }
                data.Headers.Add(new() { H("Store", null, 1, 1), H("Item", "c2"), H("Quantity", "c3", 3), H("Sales", "c4", 3) });
                data.Style = new() { S("S", 1, 0, 1), S("S", 1, 0, 0, "Store Total"), S("I", 3, 1), S("$", 3, 1) };
                data.Footer.Add(Footer(rows, "Total", 3, 4));
                break;
            case 104:
                var challenge = Challenges.FirstOrDefault(c => c.Id.ToString() == r.Filter);
                foreach (var s in stores)
                    foreach (var c in challenge != null ? new[] { challenge } : Challenges.ToArray())
                    {
                        int joined = days.Sum(d => 1 + Hash(5, s, d.Date, c.Id)), done = joined * (30 + Hash(70, s, c.Id)) / 100;
                        rows.Add(Row(StoreName(s), Text(c.Names, r.CultureCode), joined, done, 100m * done / joined));
                    }
                data.Headers.Add(new() { H("Store", "c1"), H("Challenge", "c2"), H("Joined", "c3", 3), H("Completed", "c4", 3), H("Completion", "c5", 3) });
                data.Style = new() { S("S"), S("S"), S("I", 3), S("I", 3), S("%", 3) };
                break;
            case 201:
                var types = OrderTypeFilter(r.CultureCode).Where(t => r.Filter is null or "" or "0" || r.Filter.Split(',').Contains(t.Id.ToString())).ToList();
                foreach (var d in days)
                    foreach (var t in types)
                    {
                        int orders = Hash(40, stores.FirstOrDefault() ?? "", d.Date, t.Id);
                        rows.Add(Row(d.ToString("yyyy-MM-dd"), t.Name, orders, orders * (9 + Hash(600, d.Date, t.Id) / 100m), 300 + Hash(900, d.Date, t.Id)));
                    }
                data.Headers.Add(new() { H("Date", "c1"), H("Order Type", "c2"), H("Orders", "c3", 3), H("Sales", "c4", 3), H("Avg Time", "c5", 3) });
                data.Style = new() { S("D"), S("S"), S("I", 3), S("$", 3), S("mm:ss", 3) };
                data.Footer.Add(Footer(rows, "", 3, 4));
                break;
        }
        data.Data = rows.Cast<object>().ToList();
        return new() { Report = new() { Name = Text(report.LocalizedName, r.CultureCode), Reports = new() { data } } };
    }

    /// <summary>The footer: a label in the second column and the sums of the given columns.</summary>
    static Dictionary<string, string> Footer(List<Dictionary<string, object>> rows, string label, params int[] sumCols)
    {
        var footer = Enumerable.Range(1, rows.FirstOrDefault()?.Count ?? 0).ToDictionary(i => $"c{i}", i => "");
        if (footer.Count > 1) footer["c2"] = label;
        foreach (var c in sumCols.Where(c => c <= footer.Count))
            footer[$"c{c}"] = rows.Sum(x => Convert.ToDecimal(x[$"c{c}"])).ToString(CultureInfo.InvariantCulture);
        return footer;
    }

    static string Text(IEnumerable<LocalizedText> texts, string? culture) => (texts.FirstOrDefault(t => t.LanguageCode == culture) ?? texts.First()).Text;

    /// <summary>The dispersion map: the delivered orders of the one store over the period, placed around it.</summary>
    public List<AreaDisperssionMap> RunDispersionMap(ReportRequest r)
    {
        var key = r.StoreKeys?.FirstOrDefault() ?? "";
        var (lat, lng) = StoreLocation(key);
        return Days(r).SelectMany(d => Enumerable.Range(1, 2 + Hash(6, key, d.Date)).Select(n => new AreaDisperssionMap
        {
            Latitude = lat + (Hash(200, key, d.Date, n, "y") - 100) / 2000.0,
            Longitude = lng + (Hash(200, key, d.Date, n, "x") - 100) / 2000.0,
            WeekDay = (int)d.DayOfWeek + 1,
            OrderId = $"{d:MMdd}-{n}",
        })).ToList();
    }
}
