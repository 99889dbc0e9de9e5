// Surveys page: opens a survey's preview and scrolls to a newly added incentive.

function surveyPreview(url) {
    // Returns whether a window could be opened for the preview.
    return window.open(url, '_blank') !== null;
}

function scrollToIncentiveDivIfItExistsSmoothly(id) {
    var el = document.getElementById(id);
    if (el) {
        el.scrollIntoView({ behavior: 'smooth', block: 'center' });
    }
}
