// Stand-in for DevExpress Blazor: the two browser helpers its components need.
window.dxstub = {
    // Hands a text file (the grid's CSV export) to the browser as a download.
    saveFile: function (fileName, text) {
        var a = document.createElement("a");
        a.href = URL.createObjectURL(new Blob([text], { type: "text/csv" }));
        a.download = fileName;
        a.click();
        URL.revokeObjectURL(a.href);
    },
    // Reports now and on every change whether the media query (a layout breakpoint) matches.
    watchMedia: function (dotNetRef, query) {
        var mq = window.matchMedia(query);
        var report = function () { dotNetRef.invokeMethodAsync("SetActive", mq.matches).catch(function () { }); };
        mq.addEventListener("change", report);
        report();
    }
};
