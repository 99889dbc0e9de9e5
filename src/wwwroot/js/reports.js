// Reports page: height, period buttons, CSV download, print, Excel export and the table sent by email.
function addReportHeightListener() {
    const fit = () => {
        const el = document.querySelector('.rp-report');
        if (el) el.style.maxHeight = (window.innerHeight - el.getBoundingClientRect().top - 16) + 'px';
    };
    window.removeEventListener('resize', window.reportHeightListener || fit);
    window.reportHeightListener = fit;
    window.addEventListener('resize', fit);
    fit();
}

function removeBtnActiveClass() {
    document.querySelectorAll('.rp-period-btn.active').forEach(b => b.classList.remove('active'));
}

let reportCsvParts = [];

function appendCSVContentToDownload(csvContent) {
    reportCsvParts.push(csvContent);
}

function downloadCSVFile(fileName) {
    const a = document.createElement('a');
    a.href = URL.createObjectURL(new Blob(reportCsvParts, { type: 'text/csv' }));
    a.download = fileName + '.csv';
    document.body.appendChild(a);
    a.click();
    a.remove();
    reportCsvParts = [];
}

function addIframeToDiv(divId) {
    const div = document.getElementById(divId);
    if (!div) return;
    div.innerHTML = '<iframe id="report-iframe" style="display:none"></iframe>';
    if (document.getElementById('print-wrapper')) printInvoke('print-wrapper'); // coupon store details prints on this call alone
}

function printInvoke(divId) {
    const frame = document.getElementById('report-iframe');
    const doc = frame.contentWindow.document;
    doc.open();
    doc.write('<html><head><title>' + document.title + '</title></head><body>' + document.getElementById(divId).outerHTML + '</body></html>');
    doc.close();
    frame.contentWindow.focus();
    frame.contentWindow.print();
}

// The report table as an Excel-readable HTML document.
function HtmlToTable() {
    const table = document.getElementById('report_tbl');
    return '<html xmlns:x="urn:schemas-microsoft-com:office:excel"><head><meta charset="utf-8"></head><body>' + table.outerHTML + '</body></html>';
}

function utlExportDivTablesToExcel(tableId) {
    const a = document.createElement('a');
    a.href = URL.createObjectURL(new Blob([HtmlToTable(tableId)], { type: 'application/vnd.ms-excel' }));
    a.download = (document.querySelector('#' + tableId + ' .report_title')?.textContent || 'Report') + '.xls';
    document.body.appendChild(a);
    a.click();
    a.remove();
}
