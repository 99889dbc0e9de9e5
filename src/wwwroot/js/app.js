// Shell functions the console calls through JS interop.
window.App = {
    blazorRef: null,
    setBlazorReference: function (ref) { App.blazorRef = ref; }
};

function changeFavIcon(url) {
    document.getElementById('favicon').href = url;
}

function renderLoadIndicator() {
    const dlg = document.getElementById('load-indicator');
    if (dlg && !dlg.open) dlg.showModal();
}

function renderToast(json) {
    const toast = JSON.parse(json);
    const host = document.getElementById('toast');
    if (!host) return;
    const div = document.createElement('div');
    div.className = 'toast-msg toast-' + toast.type;
    div.textContent = toast.message;
    host.appendChild(div);
    setTimeout(() => div.remove(), 4000);
}

function getElementBoundingClientRect(element) {
    const r = element.getBoundingClientRect();
    return { x: r.x, y: r.y, width: r.width, height: r.height, top: r.top, right: r.right, bottom: r.bottom, left: r.left };
}

function getMaxTextsWidth(texts, font) {
    const ctx = document.createElement('canvas').getContext('2d');
    ctx.font = font;
    return Math.ceil(Math.max(0, ...texts.map(t => ctx.measureText(t).width)));
}

// The dashboard engine is not part of this build: its user info and refresh are kept for the stand-in box.
function setUserInfo(userId, brandId, database) {
    window.dashboardUserInfo = { userId: userId, brandId: brandId, database: database };
}

function triggerDashboardRefresh() {
    document.dispatchEvent(new CustomEvent('dashboard-refresh'));
}

function createAnimation(id, remHeight, seconds, doAnimation) {
    const el = document.getElementById(id);
    if (!el) return;
    el.style.transition = doAnimation ? 'height ' + seconds + 's' : '';
    el.style.overflow = 'hidden';
    el.style.height = remHeight + 'rem';
}

function adjustModalFocus(id) {
    const el = document.getElementById(id);
    const input = el && el.querySelector('input, select, textarea, button');
    if (input) input.focus();
}

function hideDivById(id) {
    const el = document.getElementById(id);
    if (el) el.style.display = 'none';
}

function showDivById(id) {
    const el = document.getElementById(id);
    if (el) el.style.display = '';
}
