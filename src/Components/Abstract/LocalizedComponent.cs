/*
 * Base class for components that need localized resource strings and shared application state. It
 * exposes the injected localizer and AppStateService, and maps language codes to display names by
 * searching AppState.Cultures. The two lookups differ when nothing matches: one returns an empty
 * string, the other returns the converted code.
 */
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Components.Abstract
{
    [Authorize]
    public abstract class LocalizedComponent : ComponentBase
    {
        [Inject]
        AppStateService appState { get; set; }

        [Inject]
        IStringLocalizer<Resource> _localizer { get; set; }

        public IStringLocalizer<Resource> ResourceLocalizer => this._localizer;

        public AppStateService AppState => this.appState;

        /// <summary>
        /// Matches the code exactly against CultureCode; an unknown or null code returns an empty
        /// string.
        /// </summary>
        protected string GetCultureName(string languageCode)
        {
            var culture = appState.Cultures.FirstOrDefault(x => x.CultureCode == languageCode);
            
            if (culture == null)
                return string.Empty;

            return culture.Name;
        }

        /// <summary>
        /// Converts the point-of-sale code with LocalizationHelper before matching. When no culture
        /// matches, the converted code itself is returned, so callers always get displayable text.
        /// </summary>
        protected string GetCultureNameFromPOS(string languageCode)
        {
            var cloudLanguageCode = LocalizationHelper.GetCloudCultureCode(languageCode);

            var culture = appState.Cultures.FirstOrDefault(x => x.CultureCode == cloudLanguageCode);

            if (culture == null)
                return cloudLanguageCode;

            return culture.Name;
        }

    }
}
