/*
 * Renders a report toolbar with Print and Email buttons and an Export menu holding an Excel entry,
 * plus an email popup that sends the report as an .xls attachment. Print, Excel export and the
 * email content step each run inside ExecuteWithHiddenDiv. That method hides the toolbar's own
 * container, runs the script calls, and shows the container again even if they fail. The popup is
 * reached through a captured component reference: the Email button opens it, and its Action
 * callback builds the email from the popup's fields and sends it. ErrorBox lets script code raise
 * an alert through the shared layout.
 */
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Models.Reports;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MessageBoxButtonArgs = App_ConsoleDx.Components.MessageBox.MessageBoxButtonArgs;

namespace App_ConsoleDx.Features.Reports.Core;

[Authorize]
[Route("/report-context-menu")]
public class ReportContextMenu : LocalizedComponent
{
    [Inject]
    ApiExceptionHandler apiExHandler { get; set; }

    [Inject]
    IEmailSenderRepo _emailRepo { get; set; }

    [Inject]
    IJSRuntime JSInterop { get; set; }

    [Parameter]
    public string PageTitle { get; set; } = "Report";

    private bool _emailVisible { get; set; }
    private bool _exportExpanded { get; set; }
    private EmailSenderPopup _emailPopupRef { get; set; }

    /// <summary>
    /// The sequence numbers let Blazor match output between renders. Each call site needs its own
    /// fixed number, including those inside the nested menu fragments, so a new attribute should
    /// get a new number instead of shifting existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "button-container");
        // ExecuteWithHiddenDiv hides the element with this id, which takes all three buttons out
        // of view while the page is printed, exported or read for the email.
        builder.AddAttribute(2, "id", "ignore-div");

        builder.OpenComponent<DxButton>(3);
        builder.AddAttribute(4, "CssClass", "custom-button");
        builder.AddAttribute(5, "IconCssClass", "icon-print");
        builder.AddAttribute(6, "Text", "Print");
        builder.AddAttribute(7, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Print));
        // Hovering Print or Email collapses the Export submenu by clearing the Expanded state that
        // the menu item is bound to.
        builder.AddAttribute(8, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _exportExpanded = false; }));
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n    ");

        builder.OpenComponent<DxButton>(10);
        builder.AddAttribute(11, "CssClass", "custom-button");
        builder.AddAttribute(12, "IconCssClass", "icon-email");
        builder.AddAttribute(13, "Text", "Email");
        builder.AddAttribute(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenEmailSenderAsync));
        builder.AddAttribute(15, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _exportExpanded = false; }));
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\r\n    ");

        builder.OpenComponent<DxMenu>(17);
        builder.AddAttribute(18, "Id", "report-context-menu");
        builder.AddAttribute(19, "Items", (RenderFragment)(menuBuilder =>
        {
            menuBuilder.OpenComponent<DxMenuItem>(20);
            menuBuilder.AddAttribute(21, "IconCssClass", "icon-export");
            menuBuilder.AddAttribute(22, "CssClass", "custom-button p-0");
            menuBuilder.AddAttribute(23, "Text", "Export To");
            menuBuilder.AddAttribute(24, "Expanded", _exportExpanded);
            // The menu reports its own open and close changes here, which keeps _exportExpanded in
            // step with the hover handlers above.
            menuBuilder.AddAttribute(25, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, value => { _exportExpanded = value; }));
            menuBuilder.AddAttribute(26, "Items", (RenderFragment)(subMenuBuilder =>
            {
                subMenuBuilder.OpenComponent<DxMenuItem>(27);
                subMenuBuilder.AddAttribute(28, "IconCssClass", "icon-excel");
                subMenuBuilder.AddAttribute(29, "Text", "Excel");
                subMenuBuilder.AddAttribute(30, "Click", EventCallback.Factory.Create<MenuItemClickEventArgs>(this, Excel));
                subMenuBuilder.CloseComponent();
            }));
            menuBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(31, "\r\n\r\n");

        builder.OpenComponent<EmailSenderPopup>(32);
        builder.AddAttribute(33, "Action", EventCallback.Factory.Create(this, new Func<Task>(SendEmailWithXLSAsync)));
        // Visibility is bound both ways. The popup reports changes through EmailVisibleChanged,
        // and setting _emailVisible to false after a send closes the popup on the next render.
        builder.AddAttribute(34, "EmailVisible", _emailVisible);
        builder.AddAttribute(35, "EmailVisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _emailVisible = value; }));
        // This reference feeds both OpenEmailSenderAsync and the GetReportEmail call made while
        // sending.
        builder.AddComponentReferenceCapture(36, value => { _emailPopupRef = (EmailSenderPopup)value; });
        builder.CloseComponent();
        builder.AddMarkupContent(37, "\r\n\r\n");

        builder.AddMarkupContent(38, "<style>\r\n    .button-container {\r\n        display: flex;\r\n        align-items: center;\r\n        gap: .4rem;\r\n        justify-content: end;\r\n        padding-bottom: .75rem;\r\n    }\r\n\r\n    .custom-button {\r\n        display: flex;\r\n        align-items: center;\r\n        padding: 7px 10px 7px 7px;\r\n        border: 1px solid transparent !important;\r\n        border-radius: 4px;\r\n        background-color: transparent !important;\r\n        cursor: pointer;\r\n        color: black !important;\r\n    }\r\n\r\n        .custom-button:hover {\r\n            background-color: #e0e0e0 !important;\r\n            border: 1px solid #e0e0e0 !important;\r\n        }\r\n\r\n    .icon-print {\r\n        background-image: url('images/TempImg/reports.svg');\r\n        background-size: contain;\r\n        background-repeat: no-repeat;\r\n        width: 24px;\r\n        height: 24px;\r\n    }\r\n\r\n    .icon-export {\r\n        background-image: url('images/TempImg/export.svg');\r\n        background-size: contain;\r\n        background-repeat: no-repeat;\r\n        width: 24px;\r\n        height: 18px;\r\n    }\r\n\r\n    .icon-email {\r\n        background-image: url('images/TempImg/EmailTemplate.svg');\r\n        background-size: contain;\r\n        background-repeat: no-repeat;\r\n        width: 24px;\r\n        height: 24px;\r\n    }\r\n\r\n    .icon-excel {\r\n        background-image: url('images/TempImg/Excel.svg');\r\n        background-size: contain;\r\n        background-repeat: no-repeat;\r\n        width: 24px;\r\n        height: 24px;\r\n    }\r\n\r\n</style>");
    }

    private async Task Print()
    {
        await ExecuteWithHiddenDiv(async () =>
        {
            await JSInterop.InvokeVoidAsync("addIframeToDiv", "iframe-div");
            await JSInterop.InvokeVoidAsync("printInvoke", "report-data");
        });
    }

    private async Task Excel()
    {
        await ExecuteWithHiddenDiv(async () =>
        {
            await JSInterop.InvokeVoidAsync("addIframeToDiv", "iframe-div");
            await JSInterop.InvokeVoidAsync("utlExportDivTablesToExcel", "report_tbl");
        });
    }

    private async Task OpenEmailSenderAsync()
    {
        // The capture during rendering assigns the reference. While it is still null, the click
        // does nothing.
        if (_emailPopupRef is not null)
            await _emailPopupRef.OpenEmailSenderAsync(PageTitle, EmailSenderPopupType.ReportEmail);
    }

    private async Task SendEmailWithXLSAsync() 
    {
        EmailDTO emailDTO = null;
        await ExecuteWithHiddenDiv(async () =>
        {
            // The attachment content is the string the HtmlToTable script returns, sent unchanged.
            // It is named after PageTitle plus ".xls", so the default title gives "Report.xls".
            string attachmentRaw = await JSInterop.InvokeAsync<string>("HtmlToTable");
            ReportEmail reportEmail = _emailPopupRef.GetReportEmail();
            emailDTO = new()
            {
                FromBrandId = AppState.User.Brand?.BrandId ?? string.Empty,
                DisplayName = "display name",
                ToEmail = new string[] { reportEmail.EmailTo },
                Subject = reportEmail.EmailSubject,
                Body = reportEmail.Body,
                AttachmentName = PageTitle + ".xls",
                AttachmentRaw = attachmentRaw,
                AttachmentType = "xls"
            };
        });
        // A failed send reaches the popup, which shows the error instead of its success toast and
        // stays open, since the next line is then skipped.
        await _emailRepo.SendSingleEmailWithAttachmentAsync(emailDTO);
        _emailVisible = false;
    }

    /// <summary>
    /// An ApiException goes to the shared handler, and any other exception is only written to the
    /// console. Callers therefore never see a failure from the action. The finally step shows the
    /// toolbar again in every case.
    /// </summary>
    private async Task ExecuteWithHiddenDiv(Func<Task> action)
    {
        try
        {
            await UIHelper.HideDivById(JSInterop, "ignore-div");
            await action();
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        catch (Exception ex)
        {
            System.Console.WriteLine("JavaScript error: " + ex.Message);
        }
        finally
        {
            await UIHelper.ShowDivById(JSInterop, "ignore-div");
        }
    }

    /// <summary>
    /// Marked callable from JavaScript. It shows an "Alert" box whose single primary Ok button has
    /// an empty callback, so pressing it runs no action of its own.
    /// </summary>
    [JSInvokable]
    public void ErrorBox(string text)
    {
        List<MessageBoxButtonArgs> buttons = new List<MessageBoxButtonArgs>();
        buttons.Add(new MessageBoxButtonArgs() { Caption = "Ok", IsPrimary = true, Callback = EventCallback.Empty });

        AppState.MainLayout.MessageBox("Alert", text, buttons, true);
    }
}
