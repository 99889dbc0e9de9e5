// Store hierarchy trees in plain DOM code (in place of the DevExtreme tree view and data grid):
// the hierarchy editor (folder tree + store list, drag and drop) and the plain checkbox tree.
// Object types: 0 = folder, 1 = store (App_ConsoleDx.Shared.ObjectType).
(function () {
    var FOLDER = 0, STORE = 1;
    var hier = { stores: [], list: [], allowDup: false, readOnly: false, nodes: [], treeDiv: null, listDiv: null };

    App.setBlazorHierarhyEditorReference = function (ref) { App.hierEditorRef = ref; };

    function el(tag, cls, text) {
        var e = document.createElement(tag);
        if (cls) e.className = cls;
        if (text != null) e.textContent = text;
        return e;
    }
    function call(method, payload) {
        if (App.hierEditorRef) App.hierEditorRef.invokeMethodAsync(method, JSON.stringify(payload));
    }
    function storeKey(id) { var i = id.indexOf('*'); return i < 0 ? id : id.substring(0, i); }
    function node(id) { return hier.nodes.find(function (n) { return n.id === id; }); }
    function inTree(key, parentId) {
        return hier.nodes.some(function (n) { return n.objectType === STORE && storeKey(n.id) === key && (parentId == null || n.parentId === parentId); });
    }

    window.initHier = function (stores, allowDuplicates, readOnly) {
        hier.stores = stores || [];
        hier.allowDup = allowDuplicates;
        hier.readOnly = readOnly;
        drawTree();
    };

    window.toggleAllowDuplicates = function (value) { hier.allowDup = value; };

    // Store list: one row per store, checked rows are dragged together onto a folder.
    window.renderStoreListHierEdit = function (divId, stores) {
        hier.listDiv = divId;
        hier.list = stores || [];
        drawList();
    };

    function drawList() {
        var div = document.getElementById(hier.listDiv);
        if (!div) return;
        div.innerHTML = '';
        var table = el('table', 'table table-sm hier-store-list');
        var head = el('tr');
        ['', 'Store', 'Address', 'City', 'State'].forEach(function (t) { head.appendChild(el('th', null, t)); });
        table.appendChild(head);
        hier.list.forEach(function (s) {
            var tr = el('tr', 'a-hier-draggable');
            tr.dataset.key = s.storeKey;
            tr.draggable = !hier.readOnly;
            var td = el('td'), chk = el('input');
            chk.type = 'checkbox';
            chk.disabled = hier.readOnly;
            td.appendChild(chk);
            tr.appendChild(td);
            [s.alias, s.address1, s.city, s.state].forEach(function (t) { tr.appendChild(el('td', null, t)); });
            tr.addEventListener('dragstart', function (e) {
                var keys = Array.from(div.querySelectorAll('tr')).filter(function (r) { return r.querySelector('input:checked'); })
                    .map(function (r) { return r.dataset.key; });
                if (keys.indexOf(s.storeKey) < 0) keys = [s.storeKey];
                e.dataTransfer.setData('text/plain', JSON.stringify({ stores: keys }));
            });
            table.appendChild(tr);
        });
        div.appendChild(table);
    }

    window.gridSelectAll = function (value) {
        var div = document.getElementById(hier.listDiv);
        if (div) div.querySelectorAll('input[type=checkbox]').forEach(function (c) { c.checked = value; });
    };

    // Folder tree of the hierarchy being edited.
    window.renderTreeViewHierEdit = function (divId, items) {
        hier.treeDiv = divId;
        hier.nodes = (items || []).map(function (x) {
            return { id: x.id, parentId: x.parentId, name: x.name, objectType: x.objectType, expanded: true };
        });
        drawTree();
    };

    function drawTree() {
        var div = hier.treeDiv && document.getElementById(hier.treeDiv);
        if (!div) return;
        div.innerHTML = '';
        var ul = el('ul', 'hier-tree');
        hier.nodes.filter(function (n) { return n.objectType === FOLDER && !node(n.parentId); })
            .forEach(function (n) { ul.appendChild(drawNode(n, true)); });
        div.appendChild(ul);
    }

    function button(icon, title, onClick) {
        var b = el('button', 'btn btn-sm btn-link p-0 ms-1 hier-btn', icon);
        b.type = 'button';
        b.title = title;
        b.addEventListener('click', function (e) { e.stopPropagation(); onClick(); });
        return b;
    }

    function drawNode(n, isRoot) {
        var li = el('li', 'dx-treeview-node');
        li.dataset.id = n.id;
        var row = el('div', 'hier-node');
        var children = hier.nodes.filter(function (c) { return c.parentId === n.id; });
        if (n.objectType === FOLDER) {
            var caret = el('span', 'hier-caret', n.expanded ? '\u25BE ' : '\u25B8 ');
            caret.addEventListener('click', function () { n.expanded = !n.expanded; drawTree(); });
            row.appendChild(caret);
            row.appendChild(el('span', 'hier-folder-name', n.name));
            if (!hier.readOnly) {
                row.appendChild(button('+', 'Add folder', function () { call('AddNewFolder', { Id: n.id }); }));
                if (!isRoot) {
                    row.appendChild(button('\u270E', 'Rename folder', function () { call('EditFolderName', { Id: n.id, Name: n.name }); }));
                    row.appendChild(button('\u2715', 'Delete folder', function () { call('DeleteFolderConfirm', { Id: n.id }); }));
                }
                row.addEventListener('dragover', function (e) { e.preventDefault(); });
                row.addEventListener('drop', function (e) { e.preventDefault(); dropOn(n.id, e.dataTransfer.getData('text/plain')); });
            }
        } else {
            row.appendChild(el('span', 'hier-store-name', n.name));
            if (!hier.readOnly) {
                row.classList.add('a-hier-draggable');
                row.draggable = true;
                row.addEventListener('dragstart', function (e) { e.dataTransfer.setData('text/plain', JSON.stringify({ node: n.id })); });
                row.appendChild(button('\u2715', 'Remove store', function () { removeNodes([n]); }));
            }
        }
        li.appendChild(row);
        if (children.length && n.expanded) {
            var ul = el('ul');
            children.filter(function (c) { return c.objectType === FOLDER; })
                .concat(children.filter(function (c) { return c.objectType === STORE; }))
                .forEach(function (c) { ul.appendChild(drawNode(c, false)); });
            li.appendChild(ul);
        }
        return li;
    }

    function dropOn(folderId, data) {
        if (!data) return;
        var d = JSON.parse(data);
        if (d.node) {
            var s = node(d.node);
            if (!s || s.parentId === folderId || inTree(storeKey(s.id), folderId)) return;
            s.parentId = folderId;
            s.id = storeKey(s.id) + '*' + folderId;
        } else {
            (d.stores || []).forEach(function (key) {
                if (inTree(key, hier.allowDup ? folderId : null)) return;
                var store = hier.stores.find(function (x) { return x.storeKey === key; });
                if (!store) return;
                hier.nodes.push({ id: key + '*' + folderId, parentId: folderId, name: store.alias, objectType: STORE });
            });
            if (!hier.allowDup) {
                hier.list = hier.list.filter(function (x) { return !inTree(x.storeKey); });
                drawList();
            }
        }
        node(folderId).expanded = true;
        drawTree();
    }

    // Removes nodes with everything below them; stores no longer in the tree go back to the list.
    function removeNodes(list) {
        var gone = [];
        (function collect(ns) {
            ns.forEach(function (n) { gone.push(n); collect(hier.nodes.filter(function (c) { return c.parentId === n.id; })); });
        })(list);
        hier.nodes = hier.nodes.filter(function (n) { return gone.indexOf(n) < 0; });
        gone.filter(function (n) { return n.objectType === STORE; }).forEach(function (n) {
            var key = storeKey(n.id);
            var store = hier.stores.find(function (x) { return x.storeKey === key; });
            if (store && !inTree(key) && !hier.list.some(function (x) { return x.storeKey === key; })) hier.list.push(store);
        });
        hier.list.sort(function (a, b) { return (a.alias || '').localeCompare(b.alias || ''); });
        drawList();
        drawTree();
    }

    window.getTreeItems = function () {
        return hier.nodes.map(function (n) { return { id: n.id, name: n.name, parentId: n.parentId, objectType: n.objectType }; });
    };

    window.createNewFolder = function (newFolderId, name, parentFolderId) {
        hier.nodes.push({ id: String(newFolderId), parentId: parentFolderId, name: name, objectType: FOLDER, expanded: true });
        var p = node(parentFolderId);
        if (p) p.expanded = true;
        drawTree();
    };

    window.updateFolderName = function (folderId, name) {
        var n = node(folderId);
        if (n) { n.name = name; drawTree(); }
    };

    window.deleteFolder = function (folderId) {
        var n = node(folderId);
        if (n) removeNodes([n]);
    };

    // Plain checkbox tree (store hierarchy pickers, role permissions). Each change sends the
    // checked nodes to MainLayout.TreeViewItemsSelectedChanged.
    window.renderTreeViewPlain = function (divId, items) {
        var div = document.getElementById(divId);
        if (!div) return;
        items = items || [];
        var byId = {};
        items.forEach(function (x) { byId[x.id] = x; });
        var kids = function (id) { return items.filter(function (x) { return x.parentId === id; }); };
        var boxes = [];
        function send() {
            var checked = boxes.filter(function (b) { return b.checked; }).map(function (b) {
                var x = b.item;
                return { Id: x.id, ParentId: x.parentId, Name: x.name, ObjectType: x.objectType, Selected: true };
            });
            if (App.blazorRef)
                App.blazorRef.invokeMethodAsync('TreeViewItemsSelectedChanged', JSON.stringify({ TreeView: divId, Items: checked }));
        }
        function sync(li) {
            // parent state from its children: all checked -> checked, some -> indeterminate
            var box = li.querySelector(':scope > label > input');
            var sub = Array.from(li.querySelectorAll(':scope > ul > li > label > input'));
            if (sub.length) {
                box.checked = sub.every(function (b) { return b.checked; });
                box.indeterminate = !box.checked && sub.some(function (b) { return b.checked || b.indeterminate; });
            }
        }
        function draw(x) {
            var li = el('li', 'tree-plain-node');
            var label = el('label', 'd-inline-flex align-items-center');
            var box = el('input', 'me-1');
            box.type = 'checkbox';
            box.checked = !!x.selected;
            box.item = x;
            boxes.push(box);
            label.appendChild(box);
            label.appendChild(el('span', null, x.name));
            var children = kids(x.id);
            if (children.length) {
                var caret = el('span', 'hier-caret', x.expanded ? '\u25BE ' : '\u25B8 ');
                li.appendChild(caret);
                var ul = el('ul', 'list-unstyled ps-3');
                ul.style.display = x.expanded ? '' : 'none';
                children.forEach(function (c) { ul.appendChild(draw(c)); });
                caret.addEventListener('click', function () {
                    var open = ul.style.display === 'none';
                    ul.style.display = open ? '' : 'none';
                    caret.textContent = open ? '\u25BE ' : '\u25B8 ';
                });
                li.appendChild(label);
                li.appendChild(ul);
                sync(li);
            } else {
                li.appendChild(label);
            }
            box.addEventListener('change', function () {
                li.querySelectorAll('input').forEach(function (b) { b.checked = box.checked; b.indeterminate = false; });
                for (var p = li.parentElement.closest('li'); p; p = p.parentElement.closest('li')) sync(p);
                send();
            });
            return li;
        }
        div.innerHTML = '';
        var root = el('ul', 'list-unstyled tree-plain');
        items.filter(function (x) { return !byId[x.parentId]; }).forEach(function (x) { root.appendChild(draw(x)); });
        div.appendChild(root);
    };
})();
