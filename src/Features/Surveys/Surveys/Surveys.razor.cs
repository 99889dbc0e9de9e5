/*
 * Holds the state of a partial Blazor component derived from LocalizedComponent: a list of
 * surveys, an integer edit id, and references typed to four survey-related classes.
 */
using System.Collections.Generic;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Surveys;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    public partial class Surveys : LocalizedComponent
    {
        /// <summary>
        /// Starts as null because it has no initializer.
        /// </summary>
        private List<Survey> _allSurveys;
        /// <summary>
        /// Starts at zero when no value is set.
        /// </summary>
        private int _editEntityId;
        /// <summary>
        /// These four references start as null, so any use before assignment must allow for that.
        /// </summary>
        private SurveyTriggers _surveyTriggersComponentRef;
        private SurveyExceptions _surveyExceptionsComponentRef;
        private SurveyIncentives _surveyIncentiveComponentRef;
        private SurveyBodyQuestions _surveyBodyQuestionRef;
    }
}
