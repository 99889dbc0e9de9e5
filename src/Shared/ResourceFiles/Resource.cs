/*
 * Looks up the console's texts in the embedded Resource resources for the current UI culture, with
 * one static property per text that code and attributes can name directly. Each property calls Get
 * with its own name, so the property name is the resource key. A text is looked up anew on every
 * read, so a change of culture shows on the next read.
 */
using System.Globalization;
using System.Resources;

namespace App_ConsoleDx.Shared.ResourceFiles;

/// <summary>
/// The console's texts (Resource.resx). Named members serve attributes and code that read a text directly;
/// the rest are read through IStringLocalizer&lt;Resource&gt;.
/// </summary>
public class Resource
{
    /// <summary>
    /// The base name must match the namespace and file name of the embedded resx; if no resources
    /// exist even for the neutral culture, GetString throws MissingManifestResourceException.
    /// </summary>
    private static readonly ResourceManager _resourceManager = new("App_ConsoleDx.Shared.ResourceFiles.Resource", typeof(Resource).Assembly);

    /// <summary>
    /// GetString falls back from the culture to its parent cultures and then to the neutral
    /// resources; a key found nowhere gives null, so the key itself is shown, for example
    /// "Export2CSV".
    /// </summary>
    private static string Get(string name) => _resourceManager.GetString(name, CultureInfo.CurrentUICulture) ?? name;

    public static string Export2CSV => Get(nameof(Export2CSV));
    public static string ValidatorMsg_EmailTemplatesName => Get(nameof(ValidatorMsg_EmailTemplatesName));
    public static string ValidatorMsg_EmailTemplatesSubjectEn => Get(nameof(ValidatorMsg_EmailTemplatesSubjectEn));
    public static string ValidatorMsg_EmailTemplatesType => Get(nameof(ValidatorMsg_EmailTemplatesType));
    public static string ValidatorMsg_Enter10DigitsPhoneNumber => Get(nameof(ValidatorMsg_Enter10DigitsPhoneNumber));
    public static string ValidatorMsg_EnterDescription => Get(nameof(ValidatorMsg_EnterDescription));
    public static string ValidatorMsg_EnterLessThan1000Chars => Get(nameof(ValidatorMsg_EnterLessThan1000Chars));
    public static string ValidatorMsg_EnterLessThan60Chars => Get(nameof(ValidatorMsg_EnterLessThan60Chars));
    public static string ValidatorMsg_EnterPhoneNumber => Get(nameof(ValidatorMsg_EnterPhoneNumber));
    public static string ValidatorMsg_EnterZip => Get(nameof(ValidatorMsg_EnterZip));
    public static string ValidatorMsg_NameLimit => Get(nameof(ValidatorMsg_NameLimit));
    public static string ValidatorMsg_RequireCoupon => Get(nameof(ValidatorMsg_RequireCoupon));
    public static string ValidatorMsg_SelectMenuItem => Get(nameof(ValidatorMsg_SelectMenuItem));
    public static string ValidatorMsg_SelectPriceGroup => Get(nameof(ValidatorMsg_SelectPriceGroup));
    public static string ValidatorMsg_SelectStore => Get(nameof(ValidatorMsg_SelectStore));
    public static string ValidatorMsg_SelectStoreFromHierarchy => Get(nameof(ValidatorMsg_SelectStoreFromHierarchy));
    public static string ValidatorMsg_SelectStoreFromHierarchyCoupon => Get(nameof(ValidatorMsg_SelectStoreFromHierarchyCoupon));
    public static string ValidatorMsg_SelectStoreHierarchy => Get(nameof(ValidatorMsg_SelectStoreHierarchy));
}
