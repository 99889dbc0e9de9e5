// Stand-in for the brand's back end (sign-in service, Identity, Console and storage APIs), which can't be had here.
namespace ConsoleServer;

/// <summary>One area of the back end; every implementation is found by reflection and mapped at start.</summary>
public interface IApiArea
{
    void Map(WebApplication app);
}

public class Program
{
    public const string Url = "http://localhost:5100";

    public static void Main(string[] args) => BuildApp(args).Run();

    /// <summary>Builds the whole back end; tests host it in-process (WebApplicationFactory&lt;Program&gt;).</summary>
    public static WebApplication BuildApp(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? Url);
        builder.Services.AddSingleton<Db>();
        builder.Services.AddSingleton<TokenIssuer>();
        builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.WithOrigins("http://localhost:5000").AllowAnyHeader().AllowAnyMethod()));

        var app = builder.Build();
        app.UseCors();
        app.Use(app.Services.GetRequiredService<TokenIssuer>().Authenticate);
        foreach (var t in typeof(Program).Assembly.GetTypes().Where(t => t.IsClass && typeof(IApiArea).IsAssignableFrom(t)))
            ((IApiArea)Activator.CreateInstance(t)!).Map(app);
        return app;
    }
}
