/*
 * A stand-in for the kernel32 private-profile API that Dalmerio.CIni calls through
 * DllImport("kernel32"): GetPrivateProfileString (byte[] buffer), GetPrivateProfileStringW and
 * WritePrivateProfileStringW. It does the INI work on the file the caller names: read a value
 * (or the default), list the keys of a section or the sections of a file as '\0'-separated names,
 * write a value (creating file, section and key as needed), delete a key (null value) and delete
 * a section (null key). Files are read and written as UTF-8; the W entry points take and fill
 * UTF-16 strings, which is how Mono marshals CharSet.Unicode.
 */
#include <langinfo.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
    char *data;
    size_t len;
    size_t cap;
} Buf;

static void buf_add(Buf *b, const char *s, size_t n)
{
    if (b->len + n + 1 > b->cap)
    {
        b->cap = (b->len + n + 1) * 2;
        b->data = realloc(b->data, b->cap);
    }
    memcpy(b->data + b->len, s, n);
    b->len += n;
    b->data[b->len] = '\0';
}

static void buf_str(Buf *b, const char *s)
{
    buf_add(b, s, strlen(s));
}

/* Windows accepts '\' as a path separator; here it becomes '/'. */
static char *fix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
    {
        if (*c == '\\')
            *c = '/';
    }
    return p;
}

/* Reads the whole file into b; a missing file gives an empty buffer. */
static void read_file(const char *path, Buf *b)
{
    char *p = fix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    buf_add(b, "", 0);
    if (!f)
        return;
    char chunk[4096];
    size_t n;
    while ((n = fread(chunk, 1, sizeof chunk, f)) > 0)
        buf_add(b, chunk, n);
    fclose(f);
}

static int write_file(const char *path, const Buf *b)
{
    char *p = fix_path(path);
    FILE *f = fopen(p, "wb");
    free(p);
    if (!f)
        return 0;
    int ok = fwrite(b->data, 1, b->len, f) == b->len;
    return fclose(f) == 0 && ok;
}

static int is_blank(char c)
{
    return c == ' ' || c == '\t' || c == '\r';
}

/* One line of the file: [start, next) with the end of line, [a, b) its trimmed text. */
typedef struct
{
    size_t start, next, a, b;
} Line;

static int next_line(const Buf *f, size_t pos, Line *l)
{
    if (pos >= f->len)
        return 0;
    l->start = pos;
    const char *nl = memchr(f->data + pos, '\n', f->len - pos);
    size_t end = nl ? (size_t)(nl - f->data) : f->len;
    l->next = nl ? end + 1 : f->len;
    l->a = pos;
    l->b = end;
    if (pos == 0 && f->len >= 3 && memcmp(f->data, "\xEF\xBB\xBF", 3) == 0)
        l->a = 3;
    while (l->a < l->b && is_blank(f->data[l->a]))
        l->a++;
    while (l->b > l->a && is_blank(f->data[l->b - 1]))
        l->b--;
    return 1;
}

static void trim(const char *s, size_t *a, size_t *b)
{
    while (*a < *b && is_blank(s[*a]))
        (*a)++;
    while (*b > *a && is_blank(s[*b - 1]))
        (*b)--;
}

/* Names compare without case, after trimming the caller's name. */
static int same_name(const char *p, size_t n, const char *name)
{
    size_t a = 0, b = strlen(name);
    trim(name, &a, &b);
    return n == b - a && strncasecmp(p, name + a, n) == 0;
}

/* A section header "[name]": gives the trimmed name. */
static int header_name(const Buf *f, const Line *l, size_t *a, size_t *b)
{
    if (l->a >= l->b || f->data[l->a] != '[')
        return 0;
    *a = l->a + 1;
    const char *close = memchr(f->data + *a, ']', l->b - *a);
    *b = close ? (size_t)(close - f->data) : l->b;
    trim(f->data, a, b);
    return 1;
}

/* A key line "key = value" (not a comment): gives the trimmed key and value. */
static int key_line(const Buf *f, const Line *l, size_t *ka, size_t *kb, size_t *va, size_t *vb)
{
    if (l->a >= l->b || f->data[l->a] == ';' || f->data[l->a] == '[')
        return 0;
    const char *eq = memchr(f->data + l->a, '=', l->b - l->a);
    if (!eq)
        return 0;
    *ka = l->a;
    *kb = (size_t)(eq - f->data);
    *va = *kb + 1;
    *vb = l->b;
    trim(f->data, ka, kb);
    trim(f->data, va, vb);
    return 1;
}

/*
 * Puts the answer in out as UTF-8: the value of key (quotes around it dropped, as Windows does),
 * or the default with its trailing blanks dropped; with a null key the key names of the section,
 * with a null section the section names, each ending in '\0'. Returns 1 for a list.
 */
static int profile_get(const char *sec, const char *key, const char *def, const char *file, Buf *out)
{
    Buf f = {0};
    Line l;
    size_t pos = 0, a, b, ka, kb, va, vb;
    int in_section = 0, found = 0;
    buf_add(out, "", 0);
    read_file(file, &f);
    while (!found && next_line(&f, pos, &l))
    {
        pos = l.next;
        if (header_name(&f, &l, &a, &b))
        {
            if (sec == NULL)
            {
                buf_add(out, f.data + a, b - a);
                buf_add(out, "", 1);
            }
            else if (in_section)
                break;
            else
                in_section = same_name(f.data + a, b - a, sec);
        }
        else if (in_section && key_line(&f, &l, &ka, &kb, &va, &vb))
        {
            if (key == NULL)
            {
                if (kb == ka)
                    continue;
                buf_add(out, f.data + ka, kb - ka);
                buf_add(out, "", 1);
            }
            else if (same_name(f.data + ka, kb - ka, key))
            {
                if (vb - va >= 2 && (f.data[va] == '"' || f.data[va] == '\'') && f.data[vb - 1] == f.data[va])
                {
                    va++;
                    vb--;
                }
                buf_add(out, f.data + va, vb - va);
                found = 1;
            }
        }
    }
    free(f.data);
    if (sec == NULL || key == NULL)
        return 1;
    if (!found && def != NULL)
    {
        size_t n = strlen(def);
        while (n > 0 && def[n - 1] == ' ')
            n--;
        buf_add(out, def, n);
    }
    return 0;
}

/* Decodes one UTF-8 character at s[*i] (a bad byte gives U+FFFD). */
static uint32_t utf8_next(const unsigned char *s, size_t n, size_t *i)
{
    uint32_t c = s[(*i)++];
    int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
    if (c >= 0x80 && more == 0)
        return 0xFFFD;
    if (more)
        c &= 0x3F >> more;
    for (; more > 0; more--)
    {
        if (*i >= n || (s[*i] & 0xC0) != 0x80)
            return 0xFFFD;
        c = (c << 6) | (s[(*i)++] & 0x3F);
    }
    return c;
}

/* UTF-8 to UTF-16 code units; returns their count. */
static size_t to_utf16(const Buf *in, uint16_t **out)
{
    size_t i = 0, n = 0;
    *out = malloc((in->len * 2 + 1) * sizeof(uint16_t));
    while (i < in->len)
    {
        uint32_t c = utf8_next((const unsigned char *)in->data, in->len, &i);
        if (c >= 0x10000)
        {
            c -= 0x10000;
            (*out)[n++] = (uint16_t)(0xD800 | (c >> 10));
            (*out)[n++] = (uint16_t)(0xDC00 | (c & 0x3FF));
        }
        else
            (*out)[n++] = (uint16_t)c;
    }
    return n;
}

/* UTF-8 to single bytes (Latin-1; '?' for what it cannot hold); returns their count. */
static size_t to_latin1(const Buf *in, char **out)
{
    size_t i = 0, n = 0;
    *out = malloc(in->len + 1);
    while (i < in->len)
    {
        uint32_t c = utf8_next((const unsigned char *)in->data, in->len, &i);
        (*out)[n++] = (char)(c < 0x100 ? c : '?');
    }
    return n;
}

/* A UTF-16 string from Mono to a new UTF-8 string (NULL stays NULL). */
static char *from_utf16(const uint16_t *s)
{
    if (s == NULL)
        return NULL;
    Buf b = {0};
    buf_add(&b, "", 0);
    for (; *s; s++)
    {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        char e[4];
        int n;
        if (c < 0x80)
        {
            e[0] = (char)c;
            n = 1;
        }
        else if (c < 0x800)
        {
            e[0] = (char)(0xC0 | (c >> 6));
            e[1] = (char)(0x80 | (c & 0x3F));
            n = 2;
        }
        else if (c < 0x10000)
        {
            e[0] = (char)(0xE0 | (c >> 12));
            e[1] = (char)(0x80 | ((c >> 6) & 0x3F));
            e[2] = (char)(0x80 | (c & 0x3F));
            n = 3;
        }
        else
        {
            e[0] = (char)(0xF0 | (c >> 18));
            e[1] = (char)(0x80 | ((c >> 12) & 0x3F));
            e[2] = (char)(0x80 | ((c >> 6) & 0x3F));
            e[3] = (char)(0x80 | (c & 0x3F));
            n = 4;
        }
        buf_add(&b, e, n);
    }
    return b.data;
}

/*
 * Copies n units of src into dst, which holds size units, the way Windows fills its buffer: a
 * value cut to size - 1 units and ended by '\0'; a list ended by one more '\0', or when cut ended
 * by two. Returns the units copied, without the ending '\0'.
 */
static int put_units(void *dst, int size, const void *src, size_t n, int unit, int list)
{
    size_t m;
    if (size <= 0)
        return 0;
    if (!list || n + 1 <= (size_t)size)
        m = n + 1 <= (size_t)size ? n : (size_t)size - 1;
    else
        m = size >= 2 ? (size_t)size - 2 : 0;
    memcpy(dst, src, m * unit);
    memset((char *)dst + m * unit, 0, unit);
    if (list && m < n && m + 1 < (size_t)size)
        memset((char *)dst + (m + 1) * unit, 0, unit);
    return (int)m;
}

/*
 * The ANSI form. Mono passes the names as UTF-8, and CIni decodes the returned bytes with the code
 * page Mono reports as Encoding.Default.WindowsCodePage: 1200 (UTF-16) under a UTF-8 locale,
 * 1252 otherwise. The answer is given in that code page; the return value counts bytes.
 */
int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *ret, int size, const char *file)
{
    Buf v = {0};
    int list = profile_get(sec, key, def, file, &v), n;
    const char *cs = nl_langinfo(CODESET);
    if (cs != NULL && strcmp(cs, "UTF-8") == 0)
    {
        uint16_t *w;
        size_t len = to_utf16(&v, &w);
        n = put_units(ret, size / 2, w, len, 2, list) * 2;
        free(w);
    }
    else
    {
        char *s;
        size_t len = to_latin1(&v, &s);
        n = put_units(ret, size, s, len, 1, list);
        free(s);
    }
    free(v.data);
    return n;
}

int GetPrivateProfileStringW(const uint16_t *sec, const uint16_t *key, const uint16_t *def, uint16_t *ret, int size, const uint16_t *file)
{
    char *s = from_utf16(sec), *k = from_utf16(key), *d = from_utf16(def), *f = from_utf16(file);
    Buf v = {0};
    uint16_t *w;
    int list = profile_get(s, k, d, f, &v);
    size_t len = to_utf16(&v, &w);
    int n = put_units(ret, size, w, len, 2, list);
    free(w);
    free(v.data);
    free(s);
    free(k);
    free(d);
    free(f);
    return n;
}

/*
 * Writes key=value into section sec of file: replaces the key's line, or adds it after the last
 * line of the section, or adds the section at the end. A null value deletes the key's line, a
 * null key deletes the section with all its lines. Returns nonzero on success.
 */
static int profile_write(const char *sec, const char *key, const char *val, const char *file)
{
    Buf f = {0}, o = {0};
    Line l;
    size_t pos = 0, a, b, ka, kb, va, vb;
    size_t sec_start = 0, sec_end = 0, last = 0, key_start = 0, key_next = 0;
    int in_section = 0, has_section = 0, has_key = 0, ok = 1;
    if (sec == NULL)
        return 0;
    read_file(file, &f);
    const char *eol = strstr(f.data, "\r\n") ? "\r\n" : "\n";
    while (next_line(&f, pos, &l))
    {
        pos = l.next;
        if (header_name(&f, &l, &a, &b))
        {
            if (in_section)
                break;
            if (!has_section && same_name(f.data + a, b - a, sec))
            {
                in_section = has_section = 1;
                sec_start = l.start;
                last = l.next;
            }
        }
        else if (in_section)
        {
            if (l.b > l.a)
                last = l.next;
            if (!has_key && key != NULL && key_line(&f, &l, &ka, &kb, &va, &vb) && same_name(f.data + ka, kb - ka, key))
            {
                has_key = 1;
                key_start = l.start;
                key_next = l.next;
            }
        }
        if (in_section)
            sec_end = l.next;
    }
    buf_add(&o, "", 0);
    if (key == NULL)
    {
        if (has_section)
        {
            buf_add(&o, f.data, sec_start);
            buf_add(&o, f.data + sec_end, f.len - sec_end);
        }
    }
    else if (val == NULL)
    {
        if (has_key)
        {
            buf_add(&o, f.data, key_start);
            buf_add(&o, f.data + key_next, f.len - key_next);
        }
    }
    else
    {
        size_t at = has_key ? key_start : has_section ? last : f.len;
        buf_add(&o, f.data, at);
        if (at > 0 && f.data[at - 1] != '\n')
            buf_str(&o, eol);
        if (!has_section)
        {
            buf_str(&o, "[");
            buf_str(&o, sec);
            buf_str(&o, "]");
            buf_str(&o, eol);
        }
        buf_str(&o, key);
        buf_str(&o, "=");
        buf_str(&o, val);
        buf_str(&o, eol);
        at = has_key ? key_next : at;
        buf_add(&o, f.data + at, f.len - at);
    }
    if ((key == NULL && has_section) || (key != NULL && val == NULL && has_key) || (key != NULL && val != NULL))
        ok = write_file(file, &o);
    free(f.data);
    free(o.data);
    return ok;
}

int WritePrivateProfileStringW(const uint16_t *sec, const uint16_t *key, const uint16_t *val, const uint16_t *file)
{
    char *s = from_utf16(sec), *k = from_utf16(key), *v = from_utf16(val), *f = from_utf16(file);
    int ok = profile_write(s, k, v, f);
    free(s);
    free(k);
    free(v);
    free(f);
    return ok;
}
