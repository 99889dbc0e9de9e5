/*
 * Shows the signed-in user as a round avatar, using their image if an avatar URL is set and their
 * initials otherwise, and opens a DevExpress context menu under it when clicked. One item list
 * feeds both the rendered menu entries and the text-width measurement that places the menu. A
 * click on an entry is routed by its name to the profile dialog, the password dialog or sign-out.
 * Both dialogs are rendered as child components and captured by reference so the click handler can
 * open them. The profile dialog can change a version counter that is appended to the image URL.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Misc;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authorization.Infrastructure;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.JSInterop;

namespace App_ConsoleDx.Components;


[Authorize()]
public class Gravatar : ComponentBase
{
    #region ContextMenu
    /// <summary>
    /// The entry with empty Text and Name and BeginGroup true is a separator. Entries are anonymous
    /// objects held as dynamic, so the render code casts each property back to string or bool.
    /// </summary>
    private List<dynamic> _MenuItems = new()
    {
        new {Text = "My Profile", Name = GravatarContextMenuItem.MY_PROFILE, BeginGroup = false },
        new {Text = "Change My Password", Name = GravatarContextMenuItem.CHANGE_MY_PWD, BeginGroup = false },
        new {Text = string.Empty, Name = string.Empty, BeginGroup = true},
        new {Text = "Logout", Name = GravatarContextMenuItem.LOGOUT, BeginGroup = false }
    };

    /// <summary>
    /// Set by the component reference capture during render, so it stays null until a render has
    /// run with a non-null User.
    /// </summary>
    DxContextMenu ContextMenuObj;
    ElementReference ContexMenuDiv;

    async Task ShowContextMenuAsync(MouseEventArgs args)
    {
        // Reads the Toolbar element's bounding rectangle through a JS interop function, so the
        // menu can be placed relative to the toolbar rather than the avatar.
        var toolbarRect = await JSRuntime.InvokeAsync<BoundingClientRect>("getElementBoundingClientRect", Toolbar);
        // Empty texts are dropped so the separator is not measured.
        var contextMenuItems = _MenuItems.Where(x => (x.Text != null && !string.IsNullOrEmpty(x.Text))).Select(x => x.Text).ToArray();

        // JS measures the given texts in a 14px system-ui font and returns the largest width as an
        // int.
        var maxTextWidthContextMenuItem =await JSRuntime.InvokeAsync<int>(
                    "getMaxTextsWidth",
                    contextMenuItems,
                    $"normal {14}px system-ui");
                  
        // Right-aligns the menu inside the toolbar with fixed offsets that add up to 36. For
        // example, a 1200-wide toolbar and a widest text of 130 give x = 1200 - 130 - 36 = 1034,
        // and y sits 2 below the toolbar's bottom edge.
        await ContextMenuObj.ShowAsync((toolbarRect.Width - maxTextWidthContextMenuItem - 24 - 10 - 2), toolbarRect.Bottom + 2);
    }

    async Task OnItemClick(ContextMenuItemClickEventArgs args)
    {
        // The separator's empty Name matches no case, so clicking it does nothing.
        switch (args.ItemInfo.Name)
        {
            case GravatarContextMenuItem.MY_PROFILE:
                _myProfileDlg.OpenDlgProfile();
                break;
            case GravatarContextMenuItem.CHANGE_MY_PWD:
                _changePwdDlg.OpenDlg();
                break;

            case GravatarContextMenuItem.LOGOUT:
                // The sign-out state is recorded before navigating, because the authentication
                // logout route checks for it before it signs the user out.
                await SignOutManager.SetSignOutState();
                Navigation.NavigateTo("authentication/logout", forceLoad: false, replace: false);
                break;
        }
    }

    /// <summary>
    /// These constants are used both to build the menu items and to match clicks in OnItemClick, so
    /// both sides stay in step.
    /// </summary>
    static class GravatarContextMenuItem
    {
        public const string MY_PROFILE = "MY_PROFILE";
        public const string CHANGE_MY_PWD = "CHANGE_MY_PWD";
        public const string LOGOUT = "LOGOUT";
    }
    #endregion



    [Inject] SignOutSessionStateManager SignOutManager { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JSRuntime { get; set; }

    /// <summary>
    /// When this is null, only the style block is rendered: no avatar, no menu and no dialogs.
    /// </summary>
    [Parameter] public User User { get; set; }
    [Parameter] public ElementReference Toolbar { get; set; }

    MyProfile _myProfileDlg;
    ChangePwd _changePwdDlg;

    /// <summary>
    /// Starts at 0 and is changed only through the MyProfile binding below.
    /// </summary>
    int ImgVersion {  get; set; }



    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The two branches differ only in how the avatar is drawn. Their sequence numbers do not
        // overlap, so switching between an image and initials rebuilds the markup instead of
        // patching it.
        if (User != null)
        {
            if (!String.IsNullOrEmpty(User.AvatarUrl))
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "avatar");
                __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowContextMenuAsync));
                __builder.OpenElement(3, "span");
                __builder.OpenElement(4, "img");
                // Changing ImgVersion gives the image a new URL, so a replaced avatar at the same
                // address is loaded again.
                __builder.AddAttribute(5, "src", $"{User.AvatarUrl}?v={ImgVersion}");
                __builder.AddAttribute(6, "alt", "Avatar");
                __builder.AddAttribute(7, "class", "avatar");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(8, "\r\n        ");
                __builder.OpenElement(9, "div");
                __builder.AddElementReferenceCapture(10, value => ContexMenuDiv = value);
                __builder.OpenComponent<DxContextMenu>(11);
                __builder.AddAttribute(12, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnItemClick));
                // Menu entries are rebuilt from _MenuItems on each render.
                __builder.AddAttribute(13, "Items", (RenderFragment)(__builder2 =>
                {
                    foreach (var item in _MenuItems)
                    {
                        __builder2.OpenComponent<DxContextMenuItem>(14);
                        __builder2.AddAttribute(15, "Text", (string)item.Text);
                        __builder2.AddAttribute(16, "Name", (string)item.Name);
                        __builder2.AddAttribute(17, "BeginGroup", (bool)item.BeginGroup);
                        __builder2.CloseComponent();
                    }
                }));
                // ShowContextMenuAsync relies on this capture to have a menu instance to show.
                __builder.AddComponentReferenceCapture(18, value => ContextMenuObj = (DxContextMenu)value);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(19, "div");
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "avatar nullimg");
                __builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowContextMenuAsync));
                __builder.OpenElement(23, "span");
                // With no avatar URL, the user's initials are shown in the avatar circle.
                __builder.AddContent(24, User.GetInitials());
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(25, "\r\n\r\n            ");
                __builder.OpenElement(26, "div");
                __builder.AddElementReferenceCapture(27, value => ContexMenuDiv = value);
                __builder.OpenComponent<DxContextMenu>(28);
                __builder.AddAttribute(29, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnItemClick));
                __builder.AddAttribute(30, "Items", (RenderFragment)(__builder2 =>
                {
                    foreach (var item in _MenuItems)
                    {
                        __builder2.OpenComponent<DxContextMenuItem>(31);
                        __builder2.AddAttribute(32, "Text", (string)item.Text);
                        __builder2.AddAttribute(33, "Name", (string)item.Name);
                        __builder2.AddAttribute(34, "BeginGroup", (bool)item.BeginGroup);
                        __builder2.CloseComponent();
                    }
                }));
                __builder.AddComponentReferenceCapture(35, value => ContextMenuObj = (DxContextMenu)value);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // The dialogs are rendered in both branches so OnItemClick can always reach them
            // through the captured references.
            __builder.OpenComponent<MyProfile>(36);
            __builder.AddAttribute(37, "ImgVersion", ImgVersion);
            // Because the callback is created with this component as its receiver, setting
            // ImgVersion here also re-renders this component and updates the image URL.
            __builder.AddAttribute(38, "ImgVersionChanged", EventCallback.Factory.Create<int>(this, imgV => ImgVersion = imgV));
            __builder.AddComponentReferenceCapture(39, value => _myProfileDlg = (MyProfile)value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(40, "\r\n    ");
            __builder.OpenComponent<ChangePwd>(41);
            __builder.AddComponentReferenceCapture(42, value => _changePwdDlg = (ChangePwd)value);
            __builder.CloseComponent();
        }

        // The style is rendered even when User is null. The .nullimg rule overrides the dark
        // avatar background for the initials variant.
        __builder.AddMarkupContent(43, "<style>\r\n    .avatar {\r\n      vertical-align: middle;\r\n      width: 40px;\r\n      height: 40px;\r\n      border-radius: 50%;\r\n      background-color: #072F5F;\r\n      color: red;\r\n      text-align: center;\r\n      overflow:hidden;\r\n    }\r\n    .nullimg{\r\n        background-color:#fff;\r\n    }\r\n    .avatar span {\r\n      display: block;\r\n      position: relative;\r\n      top: 50%;\r\n      transform: translateY(-50%);\r\n      font-size: 20px;\r\n      font-weight: 700;\r\n      cursor: default;\r\n    }\r\n</style>");
    }
}
