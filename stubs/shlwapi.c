/* Stand-in for Windows' shlwapi.dll, built as libshlwapi.so for Mono: only StrCmpLogicalW. */
#include <stdint.h>
#include <wctype.h>

static int is_digit(uint16_t c) { return c >= '0' && c <= '9'; }

/* Compares two NUL-ended UTF-16 strings: letters without regard to case, digit runs by value. */
int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            const uint16_t *ra, *rb;
            int la = 0, lb = 0, i;
            while (*a == '0') a++;
            while (*b == '0') b++;
            for (ra = a; is_digit(*a); a++) la++;
            for (rb = b; is_digit(*b); b++) lb++;
            if (la != lb) return la < lb ? -1 : 1;
            for (i = 0; i < la; i++)
                if (ra[i] != rb[i]) return ra[i] < rb[i] ? -1 : 1;
        } else {
            wint_t ca = towlower(*a++), cb = towlower(*b++);
            if (ca != cb) return ca < cb ? -1 : 1;
        }
    }
    return *a ? 1 : (*b ? -1 : 0);
}
