/*
 * Stand-in for VideoPlayer.dll (see VideoPlayer.c): its ini-file exports ReadIniFile/WriteIniFile, which
 * take UTF-16 strings (as declared in C#). They read and write the file for real, in the manner of
 * Windows profile files: "[section]" lines, "key=value" lines, names compared without case. A file
 * that starts with a UTF-16LE byte-order mark is read and written as UTF-16LE, any other as UTF-8.
 * ReadIniFile copies the value (or the default) into the buffer and returns its length in characters;
 * WriteIniFile returns 0, or -1 when the file cannot be written.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

char *vp_path(const char *p);
void vp_make_parents(char *path);

typedef struct { char *s; size_t n, cap; } text;

static void put(text *t, const char *s, size_t n)
{
    if (t->n + n + 1 > t->cap) {
        t->cap = (t->n + n + 1) * 2;
        t->s = realloc(t->s, t->cap);
    }
    memcpy(t->s + t->n, s, n);
    t->n += n;
    t->s[t->n] = 0;
}

static void put_utf8(text *t, uint32_t c)
{
    char b[4];
    size_t n;
    if (c < 0x80) { b[0] = (char)c; n = 1; }
    else if (c < 0x800) { b[0] = (char)(0xC0 | c >> 6); b[1] = (char)(0x80 | (c & 63)); n = 2; }
    else if (c < 0x10000) { b[0] = (char)(0xE0 | c >> 12); b[1] = (char)(0x80 | ((c >> 6) & 63)); b[2] = (char)(0x80 | (c & 63)); n = 3; }
    else { b[0] = (char)(0xF0 | c >> 18); b[1] = (char)(0x80 | ((c >> 12) & 63)); b[2] = (char)(0x80 | ((c >> 6) & 63)); b[3] = (char)(0x80 | (c & 63)); n = 4; }
    put(t, b, n);
}

/* UTF-16 (n units, or up to a 0 when n < 0) to UTF-8 */
static char *from16(const uint16_t *w, long n)
{
    text t = {0};
    put(&t, "", 0);
    for (long i = 0; w && (n < 0 ? w[i] != 0 : i < n); i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && (n < 0 || i + 1 < n) && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        put_utf8(&t, c);
    }
    return t.s;
}

/* UTF-8 to UTF-16 into out (cap units, 0-terminated); returns the units written */
static long to16(const char *s, uint16_t *out, long cap)
{
    const unsigned char *p = (const unsigned char *)s;
    long n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 63);
        if (c >= 0x10000) {
            if (n + 2 >= cap) break;
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 + (c >> 10));
            out[n++] = (uint16_t)(0xDC00 + (c & 0x3FF));
        } else {
            if (n + 1 >= cap) break;
            out[n++] = (uint16_t)c;
        }
    }
    if (cap > 0) out[n] = 0;
    return n;
}

/* the file as UTF-8 text; *wide tells whether it was UTF-16LE */
static char *load(const char *path, int *wide)
{
    *wide = 0;
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    text raw = {0};
    char buf[4096];
    size_t n;
    put(&raw, "", 0);
    while ((n = fread(buf, 1, sizeof buf, f)) > 0) put(&raw, buf, n);
    fclose(f);
    if (raw.n >= 2 && (unsigned char)raw.s[0] == 0xFF && (unsigned char)raw.s[1] == 0xFE) {
        *wide = 1;
        uint16_t *w = malloc(raw.n);
        long units = (long)(raw.n - 2) / 2;
        for (long i = 0; i < units; i++)
            w[i] = (uint16_t)((unsigned char)raw.s[2 + 2 * i] | (unsigned char)raw.s[3 + 2 * i] << 8);
        char *s = from16(w, units);
        free(w);
        free(raw.s);
        return s;
    }
    if (raw.n >= 3 && memcmp(raw.s, "\xEF\xBB\xBF", 3) == 0) memmove(raw.s, raw.s + 3, raw.n - 2);
    return raw.s;
}

static void trim(const char **b, const char **e)
{
    while (*b < *e && (**b == ' ' || **b == '\t')) (*b)++;
    while (*e > *b && ((*e)[-1] == ' ' || (*e)[-1] == '\t' || (*e)[-1] == '\r')) (*e)--;
}

static int same(const char *b, const char *e, const char *name)
{
    return (size_t)(e - b) == strlen(name) && strncasecmp(b, name, (size_t)(e - b)) == 0;
}

/* finds key in section: the value (*vb..*ve), the end of the section's last line (*sec_end, or NULL if
 * no such section), and the key's line (*lb..*le); returns whether the key was found */
static int find(const char *s, const char *section, const char *key, const char **vb, const char **ve,
                const char **sec_end, const char **lb, const char **le)
{
    int in = 0;
    *sec_end = NULL;
    for (const char *line = s; *line;) {
        const char *end = strchr(line, '\n');
        const char *next = end ? end + 1 : line + strlen(line);
        if (!end) end = next;
        const char *b = line, *e = end;
        trim(&b, &e);
        if (b < e && *b == '[') {
            const char *nb = b + 1, *ne = memchr(nb, ']', (size_t)(e - nb));
            if (ne) { trim(&nb, &ne); in = same(nb, ne, section); }
            if (in) *sec_end = next;
        } else if (in) {
            const char *eq = b < e ? memchr(b, '=', (size_t)(e - b)) : NULL;
            if (b < e) *sec_end = next;
            const char *kb = b, *ke = eq;
            if (eq) trim(&kb, &ke);
            if (eq && same(kb, ke, key)) {
                *vb = eq + 1;
                *ve = e;
                trim(vb, ve);
                *lb = line;
                *le = next;
                return 1;
            }
        }
        line = next;
    }
    return 0;
}

int64_t ReadIniFile(const uint16_t *selection, const uint16_t *key, const uint16_t *default_value,
                    const uint16_t *file_name, uint16_t *buffer, int64_t buffer_size)
{
    char *sec = from16(selection, -1), *k = from16(key, -1), *def = from16(default_value, -1);
    char *given = from16(file_name, -1), *path = vp_path(given);
    int wide;
    char *s = load(path, &wide);
    const char *vb, *ve, *sec_end, *lb, *le;
    char *value = def;
    if (s && find(s, sec, k, &vb, &ve, &sec_end, &lb, &le)) {
        value = strndup(vb, (size_t)(ve - vb));
        free(def);
    }
    long n = buffer && buffer_size > 0 ? to16(value, buffer, (long)buffer_size) : 0;
    free(sec); free(k); free(value); free(given); free(path); free(s);
    return n;
}

int WriteIniFile(const uint16_t *selection, const uint16_t *key, const uint16_t *value, const uint16_t *file_name)
{
    char *sec = from16(selection, -1), *k = from16(key, -1), *v = from16(value, -1);
    char *given = from16(file_name, -1), *path = vp_path(given);
    int wide;
    char *s = load(path, &wide);
    if (!s) s = strdup("");
    const char *vb, *ve, *sec_end, *lb, *le;
    text out = {0}, line = {0};
    put(&out, "", 0);
    put(&line, k, strlen(k));
    put(&line, "=", 1);
    put(&line, v, strlen(v));
    put(&line, "\n", 1);
    if (find(s, sec, k, &vb, &ve, &sec_end, &lb, &le)) {
        put(&out, s, (size_t)(lb - s));
        put(&out, line.s, line.n);
        put(&out, le, strlen(le));
    } else if (sec_end) {
        put(&out, s, (size_t)(sec_end - s));
        if (sec_end > s && sec_end[-1] != '\n') put(&out, "\n", 1);
        put(&out, line.s, line.n);
        put(&out, sec_end, strlen(sec_end));
    } else {
        put(&out, s, strlen(s));
        if (out.n && out.s[out.n - 1] != '\n') put(&out, "\n", 1);
        put(&out, "[", 1);
        put(&out, sec, strlen(sec));
        put(&out, "]\n", 2);
        put(&out, line.s, line.n);
    }
    vp_make_parents(path);
    FILE *f = fopen(path, "wb");
    int r = f ? 0 : -1;
    if (f && wide) {
        long cap = (long)out.n + 2;
        uint16_t *w = malloc((size_t)cap * 2);
        long units = to16(out.s, w, cap);
        fputc(0xFF, f);
        fputc(0xFE, f);
        for (long i = 0; i < units; i++) { fputc(w[i] & 255, f); fputc(w[i] >> 8, f); }
        free(w);
    } else if (f) {
        fwrite(out.s, 1, out.n, f);
    }
    if (f) fclose(f);
    free(sec); free(k); free(v); free(given); free(path); free(s); free(out.s); free(line.s);
    return r;
}
