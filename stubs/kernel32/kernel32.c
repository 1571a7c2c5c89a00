/*
 * Stand-in for the Windows API (kernel32) on Linux: the two Win32 profile functions that
 * IniHelper imports, GetPrivateProfileString and WritePrivateProfileString, with the INI
 * semantics IniHelper relies on. Built into libkernel32.so next to the exe, where Mono's
 * DllImport("kernel32") finds it. Strings arrive as UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **v; int n, cap; } Lines;

static void push(Lines *l, char *s) {
    if (l->n == l->cap) { l->cap = l->cap ? l->cap * 2 : 32; l->v = realloc(l->v, l->cap * sizeof(char *)); }
    l->v[l->n++] = s;
}

static Lines load(const char *file) {
    Lines l = {0};
    FILE *f = fopen(file, "rb");
    if (!f) return l;
    char *line = NULL; size_t cap = 0; ssize_t len;
    while ((len = getline(&line, &cap, f)) >= 0) {
        while (len > 0 && (line[len - 1] == '\n' || line[len - 1] == '\r')) line[--len] = 0;
        push(&l, strdup(line));
    }
    free(line);
    fclose(f);
    return l;
}

static void release(Lines *l) { for (int i = 0; i < l->n; i++) free(l->v[i]); free(l->v); }

/* Trimmed copy of s[0..len). */
static char *trimmed(const char *s, size_t len) {
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    char *r = malloc(len + 1); memcpy(r, s, len); r[len] = 0; return r;
}

/* Section name of a "[name]" line, or NULL. */
static char *section_of(const char *line) {
    const char *p = line; while (isspace((unsigned char)*p)) p++;
    if (*p != '[') return NULL;
    const char *e = strchr(p, ']');
    if (!e) return NULL;
    return trimmed(p + 1, e - p - 1);
}

/* Key of a "key=value" line (value through *val), or NULL for comments and other lines. */
static char *key_of(const char *line, char **val) {
    const char *p = line; while (isspace((unsigned char)*p)) p++;
    if (*p == ';' || *p == '[' || *p == 0) return NULL;
    const char *eq = strchr(p, '=');
    if (!eq) return NULL;
    if (val) *val = trimmed(eq + 1, strlen(eq + 1));
    return trimmed(p, eq - p);
}

/* Index of the section's header line, or -1. */
static int find_section(Lines *l, const char *section) {
    for (int i = 0; i < l->n; i++) {
        char *s = section_of(l->v[i]);
        int hit = s && strcasecmp(s, section) == 0;
        free(s);
        if (hit) return i;
    }
    return -1;
}

/* Index just past the section's last line. */
static int section_end(Lines *l, int head) {
    int i = head + 1;
    for (; i < l->n; i++) { char *s = section_of(l->v[i]); if (s) { free(s); break; } }
    return i;
}

/* Appends a NUL-terminated item to a double-NUL list in buf; returns the new length. */
static int list_add(char *buf, int size, int used, const char *item) {
    int len = (int)strlen(item);
    if (size < 2) return used;
    if (used + len + 2 > size) len = size - 2 - used;
    if (len < 0) return used;
    memcpy(buf + used, item, len);
    used += len;
    buf[used++] = 0;
    buf[used] = 0;
    return used;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *file) {
    if (!buf || size <= 0) return 0;
    buf[0] = 0;
    Lines l = load(file);
    int used = 0;
    if (!section) {
        for (int i = 0; i < l.n; i++) { char *s = section_of(l.v[i]); if (s) { used = list_add(buf, size, used, s); free(s); } }
        release(&l);
        return used;
    }
    int head = find_section(&l, section);
    if (!key) {
        if (head >= 0) {
            int end = section_end(&l, head);
            for (int i = head + 1; i < end; i++) { char *k = key_of(l.v[i], NULL); if (k) { used = list_add(buf, size, used, k); free(k); } }
        }
        release(&l);
        return used;
    }
    const char *found = NULL; char *value = NULL;
    if (head >= 0) {
        int end = section_end(&l, head);
        for (int i = head + 1; i < end && !found; i++) {
            char *v = NULL; char *k = key_of(l.v[i], &v);
            if (k && strcasecmp(k, key) == 0) { found = value = v; v = NULL; }
            free(k); free(v);
        }
    }
    if (!found) found = def ? def : "";
    int len = (int)strlen(found);
    if (len > size - 1) len = size - 1;
    memcpy(buf, found, len);
    buf[len] = 0;
    free(value);
    release(&l);
    return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file) {
    if (!section || !file) return 0;
    Lines l = load(file);
    int head = find_section(&l, section);
    if (!key) {
        /* NULL key: delete the whole section. */
        if (head >= 0) {
            int end = section_end(&l, head);
            for (int i = head; i < end; i++) free(l.v[i]);
            memmove(l.v + head, l.v + end, (l.n - end) * sizeof(char *));
            l.n -= end - head;
        }
    } else {
        if (head < 0 && val) {
            char *h = malloc(strlen(section) + 3); sprintf(h, "[%s]", section);
            push(&l, h);
            head = l.n - 1;
        }
        if (head >= 0) {
            int end = section_end(&l, head), at = -1;
            for (int i = head + 1; i < end && at < 0; i++) {
                char *k = key_of(l.v[i], NULL);
                if (k && strcasecmp(k, key) == 0) at = i;
                free(k);
            }
            char *line = NULL;
            if (val) { line = malloc(strlen(key) + strlen(val) + 2); sprintf(line, "%s=%s", key, val); }
            if (at >= 0 && line) { free(l.v[at]); l.v[at] = line; }
            else if (at >= 0) {
                /* NULL value: delete the key. */
                free(l.v[at]);
                memmove(l.v + at, l.v + at + 1, (l.n - at - 1) * sizeof(char *));
                l.n--;
            } else if (line) {
                /* New key: after the section's last non-empty line. */
                int pos = end;
                while (pos > head + 1 && l.v[pos - 1][0] == 0) pos--;
                push(&l, NULL);
                memmove(l.v + pos + 1, l.v + pos, (l.n - 1 - pos) * sizeof(char *));
                l.v[pos] = line;
            }
        }
    }
    FILE *f = fopen(file, "wb");
    if (!f) { release(&l); return 0; }
    for (int i = 0; i < l.n; i++) fprintf(f, "%s\r\n", l.v[i]);
    fclose(f);
    release(&l);
    return 1;
}
