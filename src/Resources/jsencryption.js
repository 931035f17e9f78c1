<script type="text/javascript">
// Decrypts the protected values of an exported page: each is Base64 of "Salted__", an 8-byte salt
// and AES-256-CBC ciphertext, with key and IV from EVP_BytesToKey over MD5 (EncryptionUtils.GibberishAesEncrypt).
var exportPassword = null;

function md5(bytes) {
    var k = [], s = [7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21], i, j;
    for (i = 0; i < 64; i++) k[i] = Math.floor(Math.abs(Math.sin(i + 1)) * 4294967296) | 0;
    var length = bytes.length, words = new Array(((length + 8 >> 6) + 1) * 16).fill(0);
    for (i = 0; i < length; i++) words[i >> 2] |= bytes[i] << ((i % 4) * 8);
    words[length >> 2] |= 0x80 << ((length % 4) * 8);
    words[words.length - 2] = length * 8;
    var h = [0x67452301, 0xefcdab89 | 0, 0x98badcfe | 0, 0x10325476];
    for (i = 0; i < words.length; i += 16) {
        var a = h[0], b = h[1], c = h[2], d = h[3];
        for (j = 0; j < 64; j++) {
            var f, g, r = Math.floor(j / 16);
            if (r === 0) { f = (b & c) | (~b & d); g = j; }
            else if (r === 1) { f = (d & b) | (~d & c); g = (5 * j + 1) % 16; }
            else if (r === 2) { f = b ^ c ^ d; g = (3 * j + 5) % 16; }
            else { f = c ^ (b | ~d); g = (7 * j) % 16; }
            var t = d; d = c; c = b;
            var x = (a + f + k[j] + words[i + g]) | 0, n = s[r * 4 + j % 4];
            b = (b + ((x << n) | (x >>> (32 - n)))) | 0; a = t;
        }
        h[0] = (h[0] + a) | 0; h[1] = (h[1] + b) | 0; h[2] = (h[2] + c) | 0; h[3] = (h[3] + d) | 0;
    }
    var out = new Uint8Array(16);
    for (i = 0; i < 16; i++) out[i] = (h[i >> 2] >>> ((i % 4) * 8)) & 0xff;
    return out;
}

function gibberishAesDecrypt(base64, password) {
    var raw = Uint8Array.from(atob(base64), function (ch) { return ch.charCodeAt(0); });
    var salt = raw.slice(8, 16), cipher = raw.slice(16), pass = new TextEncoder().encode(password);
    var keyAndIv = new Uint8Array(48), previous = new Uint8Array(0);
    for (var offset = 0; offset < 48; offset += 16) {
        var input = new Uint8Array(previous.length + pass.length + salt.length);
        input.set(previous); input.set(pass, previous.length); input.set(salt, previous.length + pass.length);
        previous = md5(input);
        keyAndIv.set(previous, offset);
    }
    return crypto.subtle.importKey("raw", keyAndIv.slice(0, 32), "AES-CBC", false, ["decrypt"]).then(function (key) {
        return crypto.subtle.decrypt({ name: "AES-CBC", iv: keyAndIv.slice(32) }, key, cipher);
    }).then(function (plain) { return new TextDecoder().decode(plain); });
}

function decryptText(id) {
    var span = document.getElementById(id);
    if (exportPassword === null) {
        exportPassword = prompt("%PleaseEnterThePassword%");
        if (exportPassword === null) return;
    }
    gibberishAesDecrypt(span.getAttribute("data") || span.getAttribute("title"), exportPassword).then(function (text) {
        span.textContent = text;
    }, function () {
        exportPassword = null;
        alert("%InvalidDecryptionKey%");
    });
}
</script>
