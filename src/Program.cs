/*
 * Starts the Blazor WebAssembly console. It mounts the root components and gives services an
 * HttpClient aimed at the host's base address. It sets up OIDC sign-in from the "Oidc"
 * configuration section, registers the console's services and HTTP repos, and runs the host. The
 * "UseMockRepos" setting picks the claims factory and decides whether mock repos are added.
 * AddMockRepos must run after AddConsoleServices: the default container resolves the last
 * registration of an interface, so the mocks replace the HTTP repos they cover and every other
 * repo stays HTTP.
 */
using App_ConsoleDx;
using App_ConsoleDx.Auth;
using App_ConsoleDx.Repos;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock;
using App_ConsoleDx.Repos.Mock.Store;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Shared.Abstract;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

// Scoped, so each scope gets one client, which the repos take in their constructors; its base
// address is the site that served the app.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
// A missing key reads as false, so the HTTP repos and UserClaimsFactory are the default.
var useMockRepos = builder.Configuration.GetValue<bool>("UseMockRepos");
// Bind copies the keys of the "Oidc" section onto the provider options by property name; the
// returned builder is kept so a claims factory can be chosen next.
var authentication = builder.Services.AddOidcAuthentication(options => builder.Configuration.Bind("Oidc", options.ProviderOptions));
if (useMockRepos)
    authentication.AddAccountClaimsPrincipalFactory<MockUserClaimsFactory>();
else
    authentication.AddAccountClaimsPrincipalFactory<UserClaimsFactory>();
builder.Services.AddCascadingAuthenticationState();
Program.AddConsoleServices(builder.Services, builder.Configuration);
if (useMockRepos)
    Program.AddMockRepos(builder.Services);

await builder.Build().RunAsync();

public partial class Program
{
    /// <summary>
    /// The console's services and the HTTP repo of each repo interface.
    /// </summary>
    public static void AddConsoleServices(IServiceCollection services, IConfiguration configuration)
    {
        // Provides IStringLocalizer<T>, through which most of Resource's texts are read.
        services.AddLocalization();

        // Every service here is scoped; in Blazor WebAssembly the root scope lasts as long as the
        // page, so each acts as one shared instance per browser tab.
        services.AddScoped<AppStateService>();
        services.AddScoped<TreeViewSelectedItemsService>();
        services.AddScoped<AccessTokenHandlerService>();
        services.AddScoped<UserProfileService>();
        services.AddScoped<BrandService>();
        services.AddScoped<SessionStorageService>();
        services.AddScoped<SideBarMenuItemsService>();
        services.AddScoped<ApiExceptionHandler>();
        services.AddScoped<IGenericListFactory, GenericListFactory>();

        // Each repo interface gets its HTTP version here; AddMockRepos may later register a mock
        // for the same interface, and that later one is what gets injected.
        services.AddScoped<IBrandRepo, BrandRepo>();
        services.AddScoped<ICampaignRepo, CampaignRepo>();
        services.AddScoped<IChallengeRepo, ChallengeRepo>();
        services.AddScoped<ICouponRepo, CouponRepo>();
        services.AddScoped<ICultureRepo, CultureRepo>();
        services.AddScoped<IDbRepo, DbRepo>();
        services.AddScoped<IDonationRepo, DonationRepo>();
        services.AddScoped<IEmailSenderRepo, EmailSenderRepo>();
        services.AddScoped<IEmailTemplatesRepo, EmailTemplateRepo>();
        services.AddScoped<IFeatureRepo, FeatureRepo>();
        services.AddScoped<IGeoRepo, GeoRepo>();
        services.AddScoped<IItemRepo, ItemRepo>();
        services.AddScoped<IPermissionRepo, PermissionRepo>();
        services.AddScoped<IPricePushRepo, PricePushRepo>();
        services.AddScoped<IReportRepo, ReportRepo>();
        services.AddScoped<IRoleRepo, RoleRepo>();
        services.AddScoped<ISideBarMenuItemsRepo, SideBarMenuItemsRepo>();
        services.AddScoped<IStoreHierarchyRepo, StoreHierarchyRepo>();
        services.AddScoped<IStoreRepo, StoreRepo>();
        services.AddScoped<ISurveyRepo, SurveyRepo>();
        services.AddScoped<IUserProfileRepo, UserProfileRepo>();
        services.AddScoped<IUserRepo, UserRepo>();
        services.AddScoped<IUserStoresRepo, UserStoresRepo>();
    }

    /// <summary>
    /// The mock repos and their stores, in place of the HTTP repos that have one.
    /// </summary>
    public static void AddMockRepos(IServiceCollection services)
    {
        // The stores are scoped too, so every service in the app that takes a store gets the same
        // instance and sees the same data.
        services.AddScoped<UsersStore>();
        services.AddScoped<RolesStore>();
        services.AddScoped<UserStoresStore>();
        services.AddScoped<StoreHierarchyStore>();
        services.AddScoped<StoreHierarchyFoldersStore>();

        // Only these eight interfaces have mocks; resolving an IEnumerable of one of them would
        // still yield the HTTP repo alongside the mock.
        services.AddScoped<IBrandRepo, Mock_BrandRepo>();
        services.AddScoped<IRoleRepo, Mock_RoleRepo>();
        services.AddScoped<ISideBarMenuItemsRepo, Mock_SideBarMenuItemsRepo>();
        services.AddScoped<IStoreHierarchyRepo, Mock_StoreHierarchyRepo>();
        services.AddScoped<IStoreRepo, Mock_StoreRepo>();
        services.AddScoped<IUserProfileRepo, Mock_UserProfileRepo>();
        services.AddScoped<IUserRepo, Mock_UserRepo>();
        services.AddScoped<IUserStoresRepo, Mock_UserStoresRepo>();
    }
}
