/* UTF-16 string helpers shared by the native stand-ins in this folder.
   The library passes its strings as UTF-16 (CharSet.Unicode); a StringBuilder
   buffer holds at least W_CAP units. A NULL string counts as empty. */
#ifndef WSTR_H
#define WSTR_H

#include <stddef.h>

typedef unsigned short wchar16;

#define W_CAP 1024

static inline size_t w_len(const wchar16 *s)
{
    size_t n = 0;
    if (s)
        while (s[n])
            n++;
    return n;
}

static inline wchar16 w_lower(wchar16 c)
{
    return (c >= 'A' && c <= 'Z') ? (wchar16)(c + 32) : c;
}

/* s begins with mark, ASCII letters case-blind */
static inline int w_starts_ci(const wchar16 *s, const wchar16 *mark)
{
    for (; *mark; s++, mark++)
        if (!*s || w_lower(*s) != w_lower(*mark))
            return 0;
    return 1;
}

/* s is the whole of mark, ASCII letters case-blind */
static inline int w_equal_ci(const wchar16 *s, const wchar16 *mark)
{
    return s && w_starts_ci(s, mark) && w_len(s) == w_len(mark);
}

/* appends n units of src to dst, a buffer of W_CAP units */
static inline void w_append(wchar16 *dst, const wchar16 *src, size_t n)
{
    size_t len = w_len(dst);
    while (n-- > 0 && *src && len < W_CAP - 1)
        dst[len++] = *src++;
    dst[len] = 0;
}

/* appends the non-empty parts to dst, sep between them */
static inline void w_join(wchar16 *dst, const wchar16 *sep, const wchar16 **parts, int count)
{
    int i, first = 1;
    for (i = 0; i < count; i++)
    {
        if (w_len(parts[i]) == 0)
            continue;
        if (!first)
            w_append(dst, sep, w_len(sep));
        w_append(dst, parts[i], w_len(parts[i]));
        first = 0;
    }
}

/* the text holds a CJK ideograph, kana, hangul or bopomofo */
static inline int w_is_asian(const wchar16 *s)
{
    for (; s && *s; s++)
        if ((*s >= 0x1100 && *s <= 0x11FF) || (*s >= 0x3040 && *s <= 0x31FF)
            || (*s >= 0x3400 && *s <= 0x4DBF) || (*s >= 0x4E00 && *s <= 0x9FFF)
            || (*s >= 0xAC00 && *s <= 0xD7AF) || (*s >= 0xF900 && *s <= 0xFAFF))
            return 1;
    return 0;
}

#endif
