/* Stand-in for \object\worldcard_address.dll, the maker's native address kernel.
   It picks an address format and writes an address out in that format.
   Format numbers are the library's ADDR_FMT; bcrLang is WSCard.KernelLangID. */
#include "wstr.h"

enum { AF_NONE, AF_KOREA, AF_JAPAN, AF_EUROPE, AF_USA, AF_TAIWAN };
enum { KL_NONE, KL_ENGLISH, KL_EUROPEAN, KL_CHINESE, KL_JAPANESE, KL_KOREAN };

static int FormatByKey(const wchar16 *key)
{
    if (w_equal_ci(key, u"jp"))
        return AF_JAPAN;
    if (w_equal_ci(key, u"kr") || w_equal_ci(key, u"kp"))
        return AF_KOREA;
    if (w_equal_ci(key, u"tw") || w_equal_ci(key, u"cn") || w_equal_ci(key, u"hk") || w_equal_ci(key, u"mo"))
        return AF_TAIWAN;
    if (w_equal_ci(key, u"us") || w_equal_ci(key, u"ca"))
        return AF_USA;
    return AF_EUROPE;
}

static int FormatByLanguage(int bcrLang, unsigned short sysLang)
{
    switch (bcrLang)
    {
    case KL_ENGLISH: return AF_USA;
    case KL_EUROPEAN: return AF_EUROPE;
    case KL_CHINESE: return AF_TAIWAN;
    case KL_JAPANESE: return AF_JAPAN;
    case KL_KOREAN: return AF_KOREA;
    }
    switch (sysLang & 0xFF)
    {
    case 0x04: return AF_TAIWAN;
    case 0x11: return AF_JAPAN;
    case 0x12: return AF_KOREA;
    case 0x09: return AF_USA;
    default: return AF_EUROPE;
    }
}

int AddressFormatID(const wchar16 *street, const wchar16 *city, const wchar16 *state, const wchar16 *zip,
                    wchar16 *country, int formatID, const wchar16 *countryKey, int bcrLang, unsigned short sysLang)
{
    int fmt = w_len(countryKey) ? FormatByKey(countryKey) : FormatByLanguage(bcrLang, sysLang);
    (void)formatID;
    /* an Asian format needs Asian text somewhere in the address */
    if ((fmt == AF_TAIWAN || fmt == AF_JAPAN || fmt == AF_KOREA) && !w_is_asian(street) && !w_is_asian(city)
        && !w_is_asian(state) && !w_is_asian(zip) && !w_is_asian(country))
        fmt = AF_USA;
    return fmt;
}

int FullAddress(const wchar16 *street, const wchar16 *city, const wchar16 *state, const wchar16 *zip,
                const wchar16 *country, int formatID, wchar16 *address)
{
    wchar16 pair[W_CAP] = { 0 };
    address[0] = 0;
    switch (formatID)
    {
    case AF_EUROPE: /* street, zip city, state, country */
    {
        const wchar16 *zipCity[] = { zip, city };
        w_join(pair, u" ", zipCity, 2);
        const wchar16 *parts[] = { street, pair, state, country };
        w_join(address, u", ", parts, 4);
        break;
    }
    case AF_TAIWAN: /* zip country+state+city+street */
    case AF_JAPAN:
    {
        const wchar16 *run[] = { country, state, city, street };
        w_join(pair, u"", run, 4);
        const wchar16 *parts[] = { zip, pair };
        w_join(address, u" ", parts, 2);
        break;
    }
    case AF_KOREA: /* country state city street zip */
    {
        const wchar16 *parts[] = { country, state, city, street, zip };
        w_join(address, u" ", parts, 5);
        break;
    }
    default: /* street, city, state zip, country */
    {
        const wchar16 *stateZip[] = { state, zip };
        w_join(pair, u" ", stateZip, 2);
        const wchar16 *parts[] = { street, city, pair, country };
        w_join(address, u", ", parts, 4);
        break;
    }
    }
    return 1;
}

int GoogleMapAddress(const wchar16 *street, const wchar16 *city, const wchar16 *state, const wchar16 *zip,
                     const wchar16 *country, wchar16 *address)
{
    const wchar16 *parts[] = { street, city, state, zip, country };
    address[0] = 0;
    w_join(address, u", ", parts, 5);
    return 1;
}
