/*
 * Stand-in for Windows' INI-file API (GetPrivateProfileString,
 * GetPrivateProfileInt, WritePrivateProfileString) so the tool's IniFile
 * class works under Mono on Linux. Mono loads this as libkernel32.so from the
 * program's folder for [DllImport("kernel32")].
 *
 * Like Windows, '\' is taken as a path separator (it is turned into '/').
 * Section and key names match case-insensitively, whitespace around names and
 * values is trimmed, and comment lines (';' or '#'), a UTF-8 BOM and CRLF line
 * endings are kept when the file is rewritten.
 *
 * Build: gcc -shared -fPIC -O2 -o libkernel32.so stubs/kernel32/kernel32.c
 */
#define _POSIX_C_SOURCE 200809L
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char **v; size_t n, cap; int crlf, bom; } Lines;

static char *fix_path(const char *path)
{
    char *s = path ? strdup(path) : NULL;
    for (char *c = s; c && *c; c++)
        if (*c == '\\') *c = '/';
    return s;
}

/* Inserts s (malloc'd, owned afterwards) at index at; frees s on failure. */
static int push(Lines *L, size_t at, char *s)
{
    if (!s) return 0;
    if (L->n == L->cap) {
        size_t cap = L->cap ? L->cap * 2 : 64;
        char **v = realloc(L->v, cap * sizeof *v);
        if (!v) { free(s); return 0; }
        L->v = v; L->cap = cap;
    }
    memmove(L->v + at + 1, L->v + at, (L->n - at) * sizeof *L->v);
    L->v[at] = s; L->n++;
    return 1;
}

/* Removes lines [from, to). */
static void drop(Lines *L, size_t from, size_t to)
{
    for (size_t i = from; i < to; i++) free(L->v[i]);
    memmove(L->v + from, L->v + to, (L->n - to) * sizeof *L->v);
    L->n -= to - from;
}

static void free_lines(Lines *L) { drop(L, 0, L->n); free(L->v); }

/* Reads the whole file into L. Returns 1 if read, 0 if it could not be
 * opened (treated as empty), -1 on out-of-memory. Always free_lines(L). */
static int load(const char *path, Lines *L)
{
    memset(L, 0, sizeof *L);
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) return 0;
    size_t len = 0, cap = 8192, r;
    char *buf = malloc(cap);
    while (buf && (r = fread(buf + len, 1, cap - len - 1, f)) > 0) {
        len += r;
        if (len + 1 == cap) {
            char *nb = realloc(buf, cap *= 2);
            if (!nb) free(buf);
            buf = nb;
        }
    }
    fclose(f);
    if (!buf) return -1;
    buf[len] = '\0';
    char *p = buf;
    if (len >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0) { L->bom = 1; p += 3; }
    while (*p) {
        char *nl = strchr(p, '\n');
        size_t n = nl ? (size_t)(nl - p) : strlen(p);
        char *next = nl ? nl + 1 : p + n;
        if (n && p[n - 1] == '\r') { n--; L->crlf = 1; }
        if (!push(L, L->n, strndup(p, n))) { free(buf); return -1; }
        p = next;
    }
    free(buf);
    return 1;
}

/* Writes L to a temp file in the same folder, then renames it over path. */
static int save(const char *path, const Lines *L)
{
    char *tmp = malloc(strlen(path) + 32);
    if (!tmp) return 0;
    sprintf(tmp, "%s.%ld.tmp", path, (long)getpid());
    FILE *f = fopen(tmp, "wb");
    int ok = f != NULL;
    if (ok && L->bom) ok = fputs("\xEF\xBB\xBF", f) >= 0;
    for (size_t i = 0; ok && i < L->n; i++)
        ok = fputs(L->v[i], f) >= 0 && fputs(L->crlf ? "\r\n" : "\n", f) >= 0;
    if (f && fclose(f) != 0) ok = 0;
    struct stat sb;
    if (ok && stat(path, &sb) == 0) chmod(tmp, sb.st_mode & 07777);
    if (ok && rename(tmp, path) != 0) ok = 0;
    if (!ok && f) remove(tmp);
    free(tmp);
    return ok;
}

/* Trims whitespace from s[0..n); returns the new length, start in *out. */
static size_t trim(const char *s, size_t n, const char **out)
{
    while (n && isspace((unsigned char)*s)) { s++; n--; }
    while (n && isspace((unsigned char)s[n - 1])) n--;
    *out = s;
    return n;
}

static int is_blank(const char *line) { const char *t; return trim(line, strlen(line), &t) == 0; }

/* Case-insensitive compare of a[0..alen) with the trimmed string b. */
static int same(const char *a, size_t alen, const char *b)
{
    const char *t;
    size_t n = trim(b, strlen(b), &t);
    return n == alen && strncasecmp(a, t, n) == 0;
}

/* If line is "[name]", returns 1 with the trimmed name. */
static int is_section(const char *line, const char **name, size_t *len)
{
    const char *s;
    size_t n = trim(line, strlen(line), &s);
    const char *e = n >= 2 && s[0] == '[' ? memchr(s, ']', n) : NULL;
    if (!e) return 0;
    *len = trim(s + 1, (size_t)(e - s - 1), name);
    return 1;
}

/* If line is "key=value" (not a comment or section), returns 1 with the
 * trimmed key and value (value runs to the end of the line). */
static int is_key(const char *line, const char **k, size_t *kl, const char **v, size_t *vl)
{
    const char *s;
    trim(line, strlen(line), &s);
    const char *eq = strchr(s, '=');
    if (*s == ';' || *s == '#' || *s == '[' || !eq) return 0;
    *kl = trim(s, (size_t)(eq - s), k);
    *vl = trim(eq + 1, strlen(eq + 1), v);
    return 1;
}

/* Finds a section: *start = its header line, *end = next header (or L->n). */
static int find_section(const Lines *L, const char *sec, size_t *start, size_t *end)
{
    const char *nm;
    size_t nl;
    for (size_t i = 0; i < L->n; i++) {
        if (!is_section(L->v[i], &nm, &nl) || !same(nm, nl, sec)) continue;
        size_t j = i + 1;
        while (j < L->n && !is_section(L->v[j], &nm, &nl)) j++;
        *start = i; *end = j;
        return 1;
    }
    return 0;
}

/* Returns the line index of key within section [start, end), or -1. */
static long find_key(const Lines *L, size_t start, size_t end, const char *key,
                     const char **v, size_t *vl)
{
    const char *k;
    size_t kl;
    for (size_t i = start + 1; i < end; i++)
        if (is_key(L->v[i], &k, &kl, v, vl) && same(k, kl, key)) return (long)i;
    return -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    if (!ret || size <= 0) return 0;
    char *p = fix_path(path);
    Lines L;
    load(p, &L);
    free(p);
    size_t cap = (size_t)size - 1, pos = 0, s = 0, e = 0;
    const char *v = NULL;
    size_t vl = 0;
    int out;
    if (!section || !key) {  /* list names as "a\0b\0\0" */
        int trunc = 0, have = section ? find_section(&L, section, &s, &e) : 1;
        size_t from = section ? s + 1 : 0, to = section ? e : L.n, nl;
        const char *nm;
        for (size_t i = from; have && i < to; i++) {
            if (section ? !is_key(L.v[i], &nm, &nl, &v, &vl) : !is_section(L.v[i], &nm, &nl))
                continue;
            if (pos >= cap) { trunc = 1; break; }
            if (pos + nl + 1 > cap) { nl = cap - pos - 1; trunc = 1; }
            memcpy(ret + pos, nm, nl);
            pos += nl;
            ret[pos++] = '\0';
            if (trunc) break;
        }
        ret[pos] = '\0';
        out = trunc ? (size >= 2 ? size - 2 : 0) : (int)pos;
    } else {
        long k = find_section(&L, section, &s, &e) ? find_key(&L, s, e, key, &v, &vl) : -1;
        if (k < 0) { v = def ? def : ""; vl = strlen(v); }
        if (vl > cap) vl = cap;
        memcpy(ret, v, vl);
        ret[vl] = '\0';
        out = (int)vl;
    }
    free_lines(&L);
    return out;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *path)
{
    char *p = fix_path(path);
    Lines L;
    load(p, &L);
    free(p);
    const char *v = NULL;
    size_t vl, s, e;
    long r = def;
    if (section && key && find_section(&L, section, &s, &e) && find_key(&L, s, e, key, &v, &vl) >= 0) {
        int neg = *v == '-';
        if (*v == '-' || *v == '+') v++;
        unsigned long u = 0;
        if (v[0] == '0' && (v[1] == 'x' || v[1] == 'X') && isxdigit((unsigned char)v[2]))
            u = strtoul(v + 2, NULL, 16);
        else if (isdigit((unsigned char)*v))
            u = strtoul(v, NULL, 10);
        r = neg ? -(long)u : (long)u;
    }
    free_lines(&L);
    return (int)r;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *path)
{
    if (!section || !path) return 0;
    char *p = fix_path(path);
    Lines L;
    int ok = p && load(p, &L) >= 0, changed = 0;
    size_t s = 0, e = 0, vl;
    const char *v;
    int have = ok && find_section(&L, section, &s, &e);
    long k = have && key ? find_key(&L, s, e, key, &v, &vl) : -1;
    if (!ok) {
        /* nothing */
    } else if (!key) {                       /* delete the whole section */
        if (have) { drop(&L, s, e); changed = 1; }
    } else if (!val) {                       /* delete the key */
        if (k >= 0) { drop(&L, (size_t)k, (size_t)k + 1); changed = 1; }
    } else {                                 /* set key=val */
        char *line = malloc(strlen(key) + strlen(val) + 2);
        if (line) sprintf(line, "%s=%s", key, val);
        if (!line) {
            ok = 0;
        } else if (k >= 0) {
            free(L.v[k]);
            L.v[k] = line;
        } else if (have) {                   /* after the section's last non-blank line */
            size_t at = e;
            while (at > s + 1 && is_blank(L.v[at - 1])) at--;
            ok = push(&L, at, line);
        } else {                             /* new section at the end */
            char *hdr = malloc(strlen(section) + 3);
            if (hdr) sprintf(hdr, "[%s]", section);
            if (!push(&L, L.n, hdr)) { free(line); ok = 0; }
            else ok = push(&L, L.n, line);
        }
        changed = 1;
    }
    if (ok && changed) ok = save(p, &L);
    if (p) free_lines(&L);
    free(p);
    return ok;
}
