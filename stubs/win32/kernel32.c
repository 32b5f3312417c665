/*
 * Stand-in for the ini functions of Windows' kernel32.dll (GetPrivateProfile*, WritePrivateProfileString*),
 * which the ini reader (006) and the session monitor (015) call by P/Invoke. Built as libkernel32.so;
 * a dllmap in the calling assembly's .config points kernel32.dll at it.
 *
 * It works on real ini files as kernel32 does: sections and keys match without regard to case, a missing
 * key gives the default, a write creates the file, section and key or replaces the value, a NULL value
 * deletes the key and a NULL key deletes the section, and lists come back double-null-terminated, cut to
 * the buffer. A '\' in a path is read as '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **lines; int count; } ini_file;

static char *unix_path(const char *path)
{
    char *p = strdup(path ? path : "");
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
    /* a UNC path \\host\share\x is read as /host/share/x, as Mono maps it */
    if (p[0] == '/' && p[1] == '/') memmove(p, p + 1, strlen(p));
    return p;
}

static void load(const char *path, ini_file *f)
{
    f->lines = NULL; f->count = 0;
    char *name = unix_path(path);
    FILE *fp = fopen(name, "rb");
    free(name);
    if (!fp) return;
    char *line = NULL; size_t cap = 0; ssize_t n;
    while ((n = getline(&line, &cap, fp)) != -1) {
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) line[--n] = 0;
        f->lines = realloc(f->lines, sizeof(char *) * (f->count + 1));
        f->lines[f->count++] = strdup(line);
    }
    free(line);
    fclose(fp);
}

static void release(ini_file *f)
{
    for (int i = 0; i < f->count; i++) free(f->lines[i]);
    free(f->lines);
}

static int save(const char *path, ini_file *f)
{
    char *name = unix_path(path);
    FILE *fp = fopen(name, "wb");
    free(name);
    if (!fp) return 0;
    for (int i = 0; i < f->count; i++) fprintf(fp, "%s\r\n", f->lines[i]);
    fclose(fp);
    return 1;
}

/* copies s without surrounding blanks into out (size outsize) */
static void trimmed(const char *s, size_t len, char *out, size_t outsize)
{
    while (len > 0 && isspace((unsigned char)*s)) { s++; len--; }
    while (len > 0 && isspace((unsigned char)s[len - 1])) len--;
    if (len >= outsize) len = outsize - 1;
    memcpy(out, s, len);
    out[len] = 0;
}

/* the section name of a "[name]" line, or NULL */
static int section_of(const char *line, char *out, size_t outsize)
{
    const char *s = line;
    while (isspace((unsigned char)*s)) s++;
    if (*s != '[') return 0;
    const char *e = strchr(s, ']');
    if (!e) return 0;
    trimmed(s + 1, e - s - 1, out, outsize);
    return 1;
}

/* the key of a "key=value" line; value points after '=' */
static int key_of(const char *line, char *out, size_t outsize, const char **value)
{
    const char *s = line;
    while (isspace((unsigned char)*s)) s++;
    if (*s == ';' || *s == 0 || *s == '[') return 0;
    const char *eq = strchr(s, '=');
    if (!eq) return 0;
    trimmed(s, eq - s, out, outsize);
    if (value) *value = eq + 1;
    return 1;
}

/* index of the line holding [section], or -1; *end receives the index past its last line */
static int find_section(ini_file *f, const char *section, int *end)
{
    char name[1024];
    for (int i = 0; i < f->count; i++) {
        if (section_of(f->lines[i], name, sizeof name) && strcasecmp(name, section) == 0) {
            int j = i + 1;
            while (j < f->count && !section_of(f->lines[j], name, sizeof name)) j++;
            if (end) *end = j;
            return i;
        }
    }
    return -1;
}

/* appends one name to a double-null-terminated list, as far as size allows; returns 0 when cut */
static int list_add(char *buf, int size, int *used, const char *item)
{
    int len = (int)strlen(item);
    if (*used + len + 2 > size) {
        int room = size - 2 - *used;
        if (room > 0) { memcpy(buf + *used, item, room); *used += room; }
        if (size >= 2) { buf[size - 2] = 0; buf[size - 1] = 0; }
        return 0;
    }
    memcpy(buf + *used, item, len + 1);
    *used += len + 1;
    buf[*used] = 0;
    return 1;
}

static int list_result(char *buf, int size, int used, int complete)
{
    if (size <= 0) return 0;
    if (!complete) return size - 2;
    if (used == 0) { buf[0] = 0; if (size > 1) buf[1] = 0; }
    return used;
}

static int copy_value(const char *value, char *buf, int size)
{
    if (size <= 0) return 0;
    int len = (int)strlen(value);
    if (len > size - 1) len = size - 1;
    memcpy(buf, value, len);
    buf[len] = 0;
    return len;
}

int GetPrivateProfileSectionNamesA(char *buf, int size, const char *file)
{
    ini_file f; load(file, &f);
    char name[1024]; int used = 0, complete = 1;
    if (size > 0) buf[0] = 0;
    for (int i = 0; i < f.count && complete; i++)
        if (section_of(f.lines[i], name, sizeof name))
            complete = list_add(buf, size, &used, name);
    release(&f);
    return list_result(buf, size, used, complete);
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *buf, int size,
                             const char *file)
{
    if (section == NULL) return GetPrivateProfileSectionNamesA(buf, size, file);
    ini_file f; load(file, &f);
    int end, start = find_section(&f, section, &end), result;
    char name[1024];
    if (key == NULL) {
        int used = 0, complete = 1;
        if (size > 0) buf[0] = 0;
        for (int i = start + 1; start >= 0 && i < end && complete; i++)
            if (key_of(f.lines[i], name, sizeof name, NULL))
                complete = list_add(buf, size, &used, name);
        release(&f);
        return list_result(buf, size, used, complete);
    }
    for (int i = start + 1; start >= 0 && i < end; i++) {
        const char *value;
        if (key_of(f.lines[i], name, sizeof name, &value) && strcasecmp(name, key) == 0) {
            size_t len = strlen(value);
            char *v = malloc(len + 1);
            trimmed(value, len, v, len + 1);
            len = strlen(v);
            /* matching quotes around the value are dropped */
            if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0]) {
                v[len - 1] = 0;
                result = copy_value(v + 1, buf, size);
            } else {
                result = copy_value(v, buf, size);
            }
            free(v);
            release(&f);
            return result;
        }
    }
    release(&f);
    char *d = strdup(def ? def : "");
    size_t dlen = strlen(d);
    while (dlen > 0 && isspace((unsigned char)d[dlen - 1])) d[--dlen] = 0;
    result = copy_value(d, buf, size);
    free(d);
    return result;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size,
                            const char *file)
{
    return GetPrivateProfileStringA(section, key, def, buf, size, file);
}

int GetPrivateProfileSectionA(const char *section, char *buf, int size, const char *file)
{
    ini_file f; load(file, &f);
    int end, start = find_section(&f, section ? section : "", &end);
    int used = 0, complete = 1;
    if (size > 0) buf[0] = 0;
    for (int i = start + 1; start >= 0 && i < end && complete; i++) {
        char line[4096];
        trimmed(f.lines[i], strlen(f.lines[i]), line, sizeof line);
        if (line[0] != 0 && line[0] != ';')
            complete = list_add(buf, size, &used, line);
    }
    release(&f);
    return list_result(buf, size, used, complete);
}

int GetPrivateProfileSection(const char *section, char *buf, int size, const char *file)
{
    return GetPrivateProfileSectionA(section, buf, size, file);
}

static void remove_lines(ini_file *f, int from, int to)
{
    for (int i = from; i < to; i++) free(f->lines[i]);
    memmove(f->lines + from, f->lines + to, sizeof(char *) * (f->count - to));
    f->count -= to - from;
}

static void insert_line(ini_file *f, int at, char *line)
{
    f->lines = realloc(f->lines, sizeof(char *) * (f->count + 1));
    memmove(f->lines + at + 1, f->lines + at, sizeof(char *) * (f->count - at));
    f->lines[at] = line;
    f->count++;
}

long WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    if (section == NULL) return 0;
    ini_file f; load(file, &f);
    int end, start = find_section(&f, section, &end);
    if (key == NULL) {
        if (start >= 0) remove_lines(&f, start, end);
    } else {
        int found = -1;
        char name[1024];
        for (int i = start + 1; start >= 0 && i < end; i++)
            if (key_of(f.lines[i], name, sizeof name, NULL) && strcasecmp(name, key) == 0) { found = i; break; }
        if (value == NULL) {
            if (found >= 0) remove_lines(&f, found, found + 1);
        } else {
            char *line = malloc(strlen(key) + strlen(value) + 2);
            sprintf(line, "%s=%s", key, value);
            if (found >= 0) {
                free(f.lines[found]);
                f.lines[found] = line;
            } else {
                if (start < 0) {
                    char *head = malloc(strlen(section) + 3);
                    sprintf(head, "[%s]", section);
                    insert_line(&f, f.count, head);
                    start = f.count - 1;
                    end = f.count;
                }
                /* after the section's last non-blank line */
                int at = end;
                while (at > start + 1 && f.lines[at - 1][strspn(f.lines[at - 1], " \t")] == 0) at--;
                insert_line(&f, at, line);
            }
        }
    }
    int ok = save(file, &f);
    release(&f);
    return ok;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    return WritePrivateProfileStringA(section, key, value, file);
}
