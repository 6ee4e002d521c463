/* Stand-in for \object\cut_phone_number_dll.dll, the maker's native phone-number kernel.
   It splits an extension off a number and writes a number in overseas form.
   country is KernelAddressPhone.CALLPHONE_COUNTRYID. */
#include "wstr.h"
#include <stdio.h>

/* calling codes by CALLPHONE_COUNTRYID, from TW = 1 to LT = 53 */
static const int CALLING_CODE[] = { 0,
    886, 1, 86, 852, 1, 44, 91, 65, 60, 62, 81, 82, 61, 49, 33, 39, 34, 351, 31, 55, 43, 32, 41, 47, 36, 48,
    46, 45, 358, 90, 7, 30, 52, 420, 421, 64, 63, 66, 84, 359, 357, 386, 40, 385, 353, 423, 352, 375, 380,
    372, 7, 371, 370 };
#define COUNTRY_COUNT 53
#define COUNTRY_IT 16 /* Italy keeps its leading 0 */

/* longer marks first, so that "ext." wins over "ext" and "x" at the same place */
static const wchar16 *EXT_MARK[] = { u"ext.", u"ext", u"x", u"#", u"轉", u"转", u"分機", u"分机" };

/* copies n units of src, white space trimmed at both ends, into dst */
static void CopyTrimmed(wchar16 *dst, const wchar16 *src, size_t n)
{
    while (n > 0 && (*src == ' ' || *src == '\t'))
        src++, n--;
    while (n > 0 && (src[n - 1] == ' ' || src[n - 1] == '\t'))
        n--;
    dst[0] = 0;
    w_append(dst, src, n);
}

void CutExtension_Plus(const wchar16 *src, wchar16 *out, wchar16 *ext)
{
    size_t i, m, len = w_len(src);
    out[0] = ext[0] = 0;
    for (i = 0; i < len; i++)
        for (m = 0; m < sizeof EXT_MARK / sizeof EXT_MARK[0]; m++)
            if (w_starts_ci(src + i, EXT_MARK[m]))
            {
                size_t after = i + w_len(EXT_MARK[m]);
                CopyTrimmed(out, src, i);
                CopyTrimmed(ext, src + after, len - after);
                return;
            }
    w_append(out, src, len);
}

void CutPhoneNumber_Plus(const wchar16 *in, wchar16 *out, unsigned char country, int withCode)
{
    const wchar16 *number = in ? in : u"";
    out[0] = 0;
    if (withCode && country >= 1 && country <= COUNTRY_COUNT && number[0] != '+')
    {
        char prefix[16];
        wchar16 wprefix[16];
        int i, n = snprintf(prefix, sizeof prefix, "+%d ", CALLING_CODE[country]);
        for (i = 0; i <= n; i++)
            wprefix[i] = (wchar16)prefix[i];
        w_append(out, wprefix, (size_t)n);
        if (number[0] == '0' && country != COUNTRY_IT)
            number++;
    }
    w_append(out, number, w_len(number));
}
