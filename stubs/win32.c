/* Stand-in for the Win32 kernel functions that the program calls: GetLastError, GetVersion,
   InterlockedExchange, lstrlenW and WideCharToMultiByte (UTF-16 to UTF-8, which is the ANSI code
   page here, whatever code page is asked for). */
#include "stubs.h"

#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122

__thread uint32_t stub_last_error;

uint32_t GetLastError(void) { return stub_last_error; }

/* Windows NT 6.1, build 7601: the high bit is clear, as on every NT system. */
uint32_t GetVersion(void) { return 7601u << 16 | 1u << 8 | 6u; }

int32_t InterlockedExchange(int32_t *target, int32_t value) {
    return __atomic_exchange_n(target, value, __ATOMIC_SEQ_CST);
}

int32_t lstrlenW(const uint16_t *text) {
    int32_t length = 0;
    if (text)
        while (text[length])
            length++;
    return length;
}

/* Writes the UTF-8 form of count UTF-16 units to out, when out is not null; returns its bytes.
   An unpaired surrogate becomes U+FFFD. */
static int32_t utf16_to_utf8(const uint16_t *in, int32_t count, uint8_t *out) {
    int32_t bytes = 0;
    for (int32_t i = 0; i < count; i++) {
        uint32_t c = in[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < count && in[i + 1] >= 0xDC00 && in[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (in[++i] - 0xDC00);
        else if (c >= 0xD800 && c < 0xE000)
            c = 0xFFFD;
        int32_t n = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
        if (out) {
            uint8_t *p = out + bytes;
            if (n == 1)
                p[0] = (uint8_t)c;
            else {
                for (int32_t k = n - 1; k > 0; k--, c >>= 6)
                    p[k] = (uint8_t)(0x80 | (c & 0x3F));
                p[0] = (uint8_t)((0xF00 >> n) | c);
            }
        }
        bytes += n;
    }
    return bytes;
}

int32_t WideCharToMultiByte(uint32_t code_page, uint32_t flags, const uint16_t *wide, int32_t wide_count,
                            char *out, int32_t out_size, const char *default_char, int32_t *used_default) {
    if (!wide || wide_count == 0 || out_size < 0) {
        stub_last_error = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (wide_count < 0)
        wide_count = lstrlenW(wide) + 1;
    int32_t needed = utf16_to_utf8(wide, wide_count, 0);
    if (out_size == 0)
        return needed;
    if (needed > out_size) {
        stub_last_error = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    return utf16_to_utf8(wide, wide_count, (uint8_t *)out);
}
