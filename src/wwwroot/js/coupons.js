// Coupon store details: the store tree (stores > price points > codes) with a search box.
// CSV download and print are the shared functions in reports.js.
(function () {
    function date(d) { return d ? String(d).substring(0, 10) : ''; }

    function render(items, term) {
        var container = document.getElementById('treeListContainer');
        if (!container) return;
        container.innerHTML = '';
        var byParent = {};
        items.forEach(function (i) { (byParent[i.parentId || ''] = byParent[i.parentId || ''] || []).push(i); });
        function matches(i) {
            return !term || (i.displayValue || '').toLowerCase().indexOf(term) >= 0 || (byParent[i.id] || []).some(matches);
        }
        function build(parentId) {
            var ul = document.createElement('ul');
            ul.className = 'default-tree-view-ul coupon-tree';
            (byParent[parentId] || []).filter(matches).forEach(function (i) {
                var li = document.createElement('li');
                var row = document.createElement('span');
                row.textContent = i.displayValue + (i.activationStartDate || i.activationEndDate ? '  (' + date(i.activationStartDate) + ' - ' + date(i.activationEndDate) + ')' : '');
                if (term && (i.displayValue || '').toLowerCase().indexOf(term) >= 0) row.className = 'dx-treelist-search-text';
                li.appendChild(row);
                if (byParent[i.id]) li.appendChild(build(i.id));
                ul.appendChild(li);
            });
            return ul;
        }
        container.appendChild(build(''));
    }

    window.createCouponTreeView = function (items) {
        items = items || [];
        var box = document.getElementById('searchBox');
        if (box) {
            box.innerHTML = '';
            var input = document.createElement('input');
            input.className = 'form-control';
            input.placeholder = 'Search...';
            input.oninput = function () { render(items, input.value.trim().toLowerCase()); };
            box.appendChild(input);
        }
        render(items, '');
    };
})();
