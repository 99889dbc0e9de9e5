/*
 * Lists a brand's surveys in a DevExpress grid and supplies the options its editor needs.
 * OnInitializedAsync builds the hour choices, fetches every survey for the user's brand, converts
 * each with the current culture into _allSurveys and copies them into the bound _surveys
 * collection. Edit data comes from a separate LoadEditData call, and until it runs the three
 * template lists are empty. CreateSurveyAsync opens a new grid row only for permitted users.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Lib_Common.Shared.Model;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    public partial class Surveys : LocalizedComponent
	{
        /// <summary>
        /// Null until LoadEditData completes, which is why each template helper checks it first.
        /// </summary>
        private SurveyEditDataDTO _editData = default!;

        [Parameter] public ObservableCollection<Survey> _surveys { get; set; } = default!;
        private DxGrid _grid { get; set; } = default!;
        public SurveyEditModel _editEntity { get; set; } = default!;
        public bool ShowToolBarPanel { get; set; } = true;

        private List<EmailTemplateDTO> InviteTemplates()
        {
            if (_editData is null)
            {
                return new List<EmailTemplateDTO>();
            }

            // A template is kept when its type id is in the invite id set. The reminder and
            // response lists use the same filter with their own sets, so one template can appear
            // in several lists.
            return _editData.DefaultEmailTemplates.Where(x => Consts.SURVEY_INVITE_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId))
                .ToList();
        }

        private List<EmailTemplateDTO> ReminderTemplates()
        {
            if (_editData is null)
            {
                return new List<EmailTemplateDTO>();
            }


            return _editData.DefaultEmailTemplates.Where(x => Consts.SURVEY_REMINDER_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId))
                .ToList();
        }

        private List<EmailTemplateDTO> ResponseTemplates()
        {
            if (_editData is null)
            {
                return new List<EmailTemplateDTO>();
            }

            return _editData.DefaultEmailTemplates.Where(x => Consts.SURVEY_COMPLETION_TEMPLATE_IDS.Any(y => y == x.EmailTemplateTypeId))
                .ToList();
        }

        /// <summary>
        /// Three-state result: null while no survey type is chosen, true only for the Item type,
        /// false for any other.
        /// </summary>
        private bool? IsCustom()
        {
            if (_editEntity.SurveyTypeObj is null)
            {
                return null;
            }

            return _editEntity.SurveyTypeObj.Id == (int)SurveyTypeEnum.Item;
        }


        private void InitHours()
        {
            var hour = (string)ResourceLocalizer["Hour"];
            var hours = (string)ResourceLocalizer["Hours"];

            // Adds twelve entries: i = 1 gives "1 Hour" and i = 5 gives "5 Hours", using the
            // localized words. Each call adds another twelve, so it is called once, during
            // initialization.
            for(short i =1; i <= 12; i++)
            {
                Hour item = new()
                {
                    Id = i,
                    Name = $"{i} {(i == 1 ? hour : hours)}"
                };
                _hours.Add(item);
            }
        }

        private async Task LoadEditData()
        {
            _editData = await _surveyRepo.GetSurveyEditDataAsync(AppState?.User?.Brand?.BrandId);
            _editData.StoreHierarchies = _editData.StoreHierarchies.OrderBy(x => x.Name).ToList();
        }

        protected override async Task OnInitializedAsync()
        {
            InitHours();


            try
            {
                AppState.InProgress = true;

                // With no brand, an empty string is passed instead of null.
                var surveys = await _surveyRepo.GetAllSurveysAsync(AppState?.User?.Brand?.BrandId ?? string.Empty);
                _allSurveys = surveys.Select(x => ConsoleModelConvertor.SurveyFromDTO(x, AppState.Culture)).ToList();
                _surveys = new ObservableCollection<Survey>(_allSurveys);
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                // Clears the progress flag on success and on failure, including exceptions other
                // than ApiException that escape the method.
                AppState.InProgress = false;
            }
        }

        public void InvalidateBody()
        {
            // A new Guid gives the key a value it has never had before, and the re-render follows.
            _surveyBodyUIKey = Guid.NewGuid();
            StateHasChanged();
        }

        public void Invalidate()
        {
            StateHasChanged();
        }

        private async Task CreateSurveyAsync()
        {
            if (!AppState.MainLayout.UserHasPermissionByCode("135"))
            {
                return;
            }

            // Does nothing while the grid reference has not yet been assigned.
            if (_grid != null)
            {
                await _grid.StartEditNewRowAsync();
                await UIHelper.AdjustFocusPoint(jsRuntime, "focusMeInstead");
            }
        }
    }
}
