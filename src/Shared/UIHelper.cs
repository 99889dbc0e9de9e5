/*
 * Produces HTML for search results with case-insensitive matches wrapped in highlight spans. It
 * also wraps calls to named JavaScript functions for animation, modal focus and showing or hiding
 * elements, and those functions must exist on the page for the calls to succeed.
 */
using Microsoft.JSInterop;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace App_ConsoleDx.Shared;

public static class UIHelper
{
    // Highlight the matching text in provided text
    public static string HighlightSearchText(string text, string searchText)
    {
        // If either input is empty there is nothing to highlight, so only the encoded text is
        // returned in a div.
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(searchText))
        {
            return $"<div>{WebUtility.HtmlEncode(text ?? string.Empty)}</div>";
        }

        // Escaping makes the search text match literally, so characters such as "." or "(" are not
        // read as regex syntax.
        var regex = new Regex(Regex.Escape(searchText), RegexOptions.IgnoreCase);
        // Each match keeps its original casing inside the span. The text itself is
        // HTML-encoded.
        var builder = new StringBuilder();
        var lastIndex = 0;
        foreach (Match match in regex.Matches(text))
        {
            builder.Append(WebUtility.HtmlEncode(text.Substring(lastIndex, match.Index - lastIndex)));
            builder.Append($"<span class='highlight-text'>{WebUtility.HtmlEncode(match.Value)}</span>");
            // For text "a<b A" and search "a", the matches at 0 and 4 give span(a), then "&lt;b ",
            // then span(A), and lastIndex marks where the unmatched tail starts.
            lastIndex = match.Index + match.Length;
        }
        builder.Append(WebUtility.HtmlEncode(text.Substring(lastIndex)));
        var highlightedText = builder.ToString();

        return $"<div>{highlightedText}</div>";
    }

    public static async Task ValidationAnimation(IJSRuntime jsRuntime, string animationId, double remHeight, double seconds, bool doAnimation)
    {
        await jsRuntime.InvokeVoidAsync("createAnimation", animationId, remHeight, seconds, doAnimation);
    }

    public static async Task AdjustFocusPoint(IJSRuntime jsRuntime, string elementId)
    {
        await jsRuntime.InvokeVoidAsync("adjustModalFocus", elementId);
    }

    public static async Task HideDivById(this IJSRuntime jsRuntime, string elementId)
    {
        await jsRuntime.InvokeVoidAsync("hideDivById", elementId);
    }

    public static async Task ShowDivById(this IJSRuntime jsRuntime, string elementId)
    {
        await jsRuntime.InvokeVoidAsync("showDivById", elementId);
    }
}
