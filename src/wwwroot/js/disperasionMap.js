// Stand-in for the map library (which can't be had here): a plain box on which the markers are placed
// by latitude and longitude, scaled to fit; each marker shows its icon and tooltip.
let box = null;

export function initMap(json) {
    box = document.getElementById('map');
    box.style.position = 'relative';
    box.style.minHeight = '30rem';
    box.style.border = '1px solid #ccc';
    box.style.background = '#eef3f7';
    reloadMarkers(json);
}

export function reloadMarkers(json) {
    if (!box) return;
    const markers = JSON.parse(json);
    box.innerHTML = '';
    if (!markers.length) return;
    const lats = markers.map(m => m.Location.Lat), lngs = markers.map(m => m.Location.Lng);
    const minLat = Math.min(...lats), maxLat = Math.max(...lats), minLng = Math.min(...lngs), maxLng = Math.max(...lngs);
    markers.forEach((m, i) => {
        const el = document.createElement('div');
        el.className = 'map-marker' + (i === 0 ? ' map-marker-first' : '');
        el.title = m.ToolTip.Text;
        el.style.cssText = 'position:absolute;width:12px;height:12px;border-radius:50%;transform:translate(-50%,-50%);' +
            'background:' + (m.IconSrc ? 'url(' + m.IconSrc + ') center/contain no-repeat, #1e88e5' : '#1e88e5') +
            ';left:' + (5 + 90 * (maxLng > minLng ? (m.Location.Lng - minLng) / (maxLng - minLng) : 0.5)) + '%' +
            ';top:' + (5 + 90 * (maxLat > minLat ? (maxLat - m.Location.Lat) / (maxLat - minLat) : 0.5)) + '%';
        box.appendChild(el);
    });
}
