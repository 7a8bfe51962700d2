// Decrypts the protected values of an exported entry overview page in the browser.
// Each protected value is an element with class "encrypted" whose data-encrypted attribute holds
// "salt:iv:cipher" (base64): PBKDF2-SHA256 (10000 iterations) of the password gives an AES-256
// key, the value is AES-CBC encrypted (PKCS7). The %...% texts are replaced by the exporter.
(function () {
    var iterations = 10000;

    function fromBase64(text) {
        var raw = atob(text);
        var bytes = new Uint8Array(raw.length);
        for (var i = 0; i < raw.length; i++) bytes[i] = raw.charCodeAt(i);
        return bytes;
    }

    function decryptValue(password, encrypted) {
        var parts = encrypted.split(":");
        if (parts.length !== 3) return Promise.reject(new Error("%DecryptionErrorMaybeBadCipher%"));
        var salt = fromBase64(parts[0]);
        var iv = fromBase64(parts[1]);
        var cipher = fromBase64(parts[2]);
        if (iv.length !== 16) return Promise.reject(new Error("%InvalidKeySizeSpecified%"));
        return crypto.subtle.importKey("raw", new TextEncoder().encode(password), "PBKDF2", false, ["deriveKey"])
            .then(function (baseKey) {
                return crypto.subtle.deriveKey({ name: "PBKDF2", salt: salt, iterations: iterations, hash: "SHA-256" },
                    baseKey, { name: "AES-CBC", length: 256 }, false, ["decrypt"]);
            })
            .then(function (key) { return crypto.subtle.decrypt({ name: "AES-CBC", iv: iv }, key, cipher); })
            .then(function (plain) { return new TextDecoder().decode(plain); });
    }

    function decryptAll(password) {
        var elements = Array.prototype.slice.call(document.querySelectorAll(".encrypted[data-encrypted]"));
        return Promise.all(elements.map(function (element) {
            return decryptValue(password, element.getAttribute("data-encrypted")).then(function (text) {
                return { element: element, text: text };
            });
        })).then(function (results) {
            results.forEach(function (result) {
                result.element.textContent = result.text;
                result.element.className = "decrypted preserve-breaks";
                result.element.removeAttribute("data-encrypted");
            });
        });
    }

    function showPrompt(message) {
        var overlay = document.createElement("div");
        overlay.id = "password-prompt";
        var form = document.createElement("form");
        var title = document.createElement("div");
        title.textContent = "%PleaseEnterThePassword%";
        var input = document.createElement("input");
        input.type = "password";
        input.placeholder = "%EnterPassword%";
        var error = document.createElement("div");
        error.className = "error";
        error.textContent = message || "";
        var ok = document.createElement("button");
        ok.type = "submit";
        ok.textContent = "%OK%";
        var cancel = document.createElement("button");
        cancel.type = "button";
        cancel.textContent = "%Cancel%";
        form.appendChild(title);
        form.appendChild(input);
        form.appendChild(error);
        form.appendChild(ok);
        form.appendChild(cancel);
        overlay.appendChild(form);
        document.body.appendChild(overlay);
        input.focus();

        cancel.onclick = function () { document.body.removeChild(overlay); };
        form.onsubmit = function (e) {
            e.preventDefault();
            if (!input.value) {
                error.textContent = "%BadKey%";
                return;
            }
            decryptAll(input.value).then(function () {
                document.body.removeChild(overlay);
            }, function (reason) {
                var detail = reason && reason.name !== "OperationError" && reason.message ? reason.message : "%DecryptionErrorMaybeBadKey%";
                error.textContent = "%InvalidDecryptionKey% " + detail;
                input.value = "";
                input.focus();
            });
        };
    }

    function start() {
        if (document.querySelector(".encrypted[data-encrypted]") === null) return;
        if (!window.crypto || !window.crypto.subtle) {
            var note = document.createElement("div");
            note.className = "notice warn";
            note.textContent = "%DecryptionErrorMaybeBadCipher%";
            document.body.insertBefore(note, document.body.firstChild);
            return;
        }
        showPrompt("");
    }

    if (document.readyState === "loading") document.addEventListener("DOMContentLoaded", start);
    else start();
})();
