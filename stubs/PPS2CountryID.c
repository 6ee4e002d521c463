/* Stand-in for PPS2CountryID.dll, the maker's native language table of country names.
   IDF loads the table from langcode.txt: UTF-8, one country a line, "key<TAB>name<TAB>name...".
   GCID finds the key of the line that holds a name. */
#include "wstr.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *g_table;     /* the file's text */
static size_t g_tableLen;

/* UTF-16 to UTF-8, cut short to fit cap bytes */
static void ToUtf8(const wchar16 *s, char *out, size_t cap)
{
    size_t n = 0;
    for (; s && *s; s++)
    {
        unsigned long c = *s;
        char buf[4];
        size_t k, len;
        if (c >= 0xD800 && c <= 0xDBFF && s[1] >= 0xDC00 && s[1] <= 0xDFFF)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c < 0x80)
            buf[0] = (char)c, len = 1;
        else if (c < 0x800)
            buf[0] = (char)(0xC0 | c >> 6), buf[1] = (char)(0x80 | (c & 0x3F)), len = 2;
        else if (c < 0x10000)
            buf[0] = (char)(0xE0 | c >> 12), buf[1] = (char)(0x80 | (c >> 6 & 0x3F)),
            buf[2] = (char)(0x80 | (c & 0x3F)), len = 3;
        else
            buf[0] = (char)(0xF0 | c >> 18), buf[1] = (char)(0x80 | (c >> 12 & 0x3F)),
            buf[2] = (char)(0x80 | (c >> 6 & 0x3F)), buf[3] = (char)(0x80 | (c & 0x3F)), len = 4;
        if (n + len >= cap)
            break;
        for (k = 0; k < len; k++)
            out[n++] = buf[k];
    }
    out[n] = 0;
}

/* the field [field, field + len) is the whole name, ASCII letters case-blind */
static int NameEquals(const char *field, size_t len, const char *name)
{
    size_t i;
    if (strlen(name) != len)
        return 0;
    for (i = 0; i < len; i++)
    {
        char a = field[i], b = name[i];
        if (a >= 'A' && a <= 'Z')
            a += 32;
        if (b >= 'A' && b <= 'Z')
            b += 32;
        if (a != b)
            return 0;
    }
    return 1;
}

int IDF(const wchar16 *fileName)
{
    char path[4096];
    FILE *f;
    long size;
    char *text;
    ToUtf8(fileName, path, sizeof path);
    f = fopen(path, "rb");
    if (!f)
        return 0;
    if (fseek(f, 0, SEEK_END) != 0 || (size = ftell(f)) < 0 || fseek(f, 0, SEEK_SET) != 0
        || !(text = malloc((size_t)size + 1)))
    {
        fclose(f);
        return 0;
    }
    if (fread(text, 1, (size_t)size, f) != (size_t)size)
    {
        fclose(f);
        free(text);
        return 0;
    }
    fclose(f);
    text[size] = 0;
    free(g_table);
    g_table = text;
    g_tableLen = (size_t)size;
    return 1;
}

int GCID(const wchar16 *findStr, wchar16 *retCountryID, int retBufSize)
{
    char name[W_CAP * 3];
    const char *line, *end = g_table + g_tableLen;
    if (!g_table || retBufSize <= 0)
        return 0;
    ToUtf8(findStr, name, sizeof name);
    for (line = g_table; line < end; )
    {
        const char *lineEnd = memchr(line, '\n', (size_t)(end - line));
        const char *key = line, *field;
        size_t keyLen;
        if (!lineEnd)
            lineEnd = end;
        if (lineEnd > line && lineEnd[-1] == '\r')
            lineEnd--;
        if (key + 3 <= lineEnd && memcmp(key, "\xEF\xBB\xBF", 3) == 0)
            key += 3;
        field = memchr(key, '\t', (size_t)(lineEnd - key));
        keyLen = (size_t)((field ? field : lineEnd) - key);
        while (field && field < lineEnd)
        {
            const char *next = memchr(field + 1, '\t', (size_t)(lineEnd - field - 1));
            const char *fieldEnd = next ? next : lineEnd;
            if (NameEquals(field + 1, (size_t)(fieldEnd - field - 1), name))
            {
                size_t i;
                for (i = 0; i < keyLen && i < (size_t)retBufSize - 1; i++)
                    retCountryID[i] = (unsigned char)key[i];
                retCountryID[i] = 0;
                return 1;
            }
            field = next;
        }
        line = lineEnd + 1;
        if (line < end && line[-1] == '\r')
            line++;
    }
    return 0;
}
