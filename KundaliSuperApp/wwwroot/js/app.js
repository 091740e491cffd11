// The app's script. Date and time pickers for the read-only inputs #dtBirthDate and #dtBirthTime:
// next to each, a native date or time picker writes the value in the form the pages parse
// ("dd-MM-yyyy", "hh:mm:ss AM|PM") and fires "change". Pages without these inputs are left alone.
(function () {
    // Art that is not part of this build leaves a blank, outlined space of the same size; where the
    // picture is a button (edit, delete, settings, arrows) that space can still be clicked.
    document.addEventListener('error', function (e) {
        if (e.target.tagName !== 'IMG' || e.target.dataset.blank) return;
        e.target.dataset.blank = '1';
        e.target.src = 'data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7';
        e.target.style.outline = '1px dashed #ccc';
    }, true);

    function pad(n) { return (n < 10 ? '0' : '') + n; }

    function attach(id, type, toPicker, fromPicker) {
        var input = document.getElementById(id);
        if (!input || input.dataset.roller) return;
        input.dataset.roller = '1';
        var picker = document.createElement('input');
        picker.type = type;
        if (type === 'time') picker.step = 1;
        picker.className = 'roller form-control';
        picker.id = id + 'Picker';
        picker.value = toPicker(input.value || '');
        input.insertAdjacentElement('afterend', picker);
        picker.addEventListener('change', function () {
            if (!picker.value) return;
            input.value = fromPicker(picker.value);
            input.dispatchEvent(new Event('change', { bubbles: true }));
        });
    }

    window.setDateRollers = function () {
        attach('dtBirthDate', 'date',
            function (v) { var p = v.split('-'); return p.length === 3 ? p[2] + '-' + p[1] + '-' + p[0] : ''; },
            function (v) { var p = v.split('-'); return p[2] + '-' + p[1] + '-' + p[0]; });
        attach('dtBirthTime', 'time',
            function (v) {
                var m = /^(\d{1,2}):(\d{2}):(\d{2})\s*(AM|PM)?/i.exec(v);
                if (!m) return '';
                var h = +m[1];
                if (m[4]) h = h % 12 + (m[4].toUpperCase() === 'PM' ? 12 : 0);
                return pad(h) + ':' + m[2] + ':' + m[3];
            },
            function (v) {
                var p = v.split(':');
                var h = +p[0];
                return pad(h % 12 || 12) + ':' + p[1] + ':' + (p[2] || '00') + (h < 12 ? ' AM' : ' PM');
            });
    };

    // A page draws the inputs anew when it comes back from its place search, so the pickers are
    // attached again whenever the inputs reappear.
    new MutationObserver(function () {
        if (document.getElementById('dtBirthDate')) window.setDateRollers();
    }).observe(document.body, { childList: true, subtree: true });
})();
