/* Replacement for the kernel32 entries that the program calls, for running under Mono off Windows
 * (Mono loads it as libkernel32.so from the program's folder).
 * - GetPrivateProfileString / WritePrivateProfileString read and write real INI files.
 *   A path that starts with a drive, such as C:\dir\file.ini, is mapped into the folder named by
 *   the environment variable STUB_DRIVE_C (the current folder when it is unset), and backslashes
 *   become slashes.
 * - LoadLibrary loads no Windows DLL here and answers NULL, so callers use their fallback. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static void map_path(const char *in, char *out, size_t size)
{
    const char *root = getenv("STUB_DRIVE_C");
    size_t n = 0;
    if (isalpha((unsigned char)in[0]) && in[1] == ':') {
        n = (size_t)snprintf(out, size, "%s", root ? root : ".");
        in += 2;
    }
    for (; *in && n + 1 < size; in++)
        out[n++] = *in == '\\' ? '/' : *in;
    out[n] = '\0';
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* Reads the whole file; NULL when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long len;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc((size_t)len + 1);
    if (buf) buf[fread(buf, 1, (size_t)len, f)] = '\0';
    fclose(f);
    return buf;
}

/* Is this line the header of the named section? */
static int is_section(const char *line, const char *section)
{
    char tmp[512], *s, *end;
    snprintf(tmp, sizeof tmp, "%s", line);
    s = trim(tmp);
    if (*s != '[' || !(end = strchr(s, ']'))) return 0;
    *end = '\0';
    return strcasecmp(trim(s + 1), section) == 0;
}

/* Is this line "key = value" for the named key? Sets *value to the trimmed value. */
static int is_key(const char *line, const char *key, char *tmp, size_t size, char **value)
{
    char *eq;
    snprintf(tmp, size, "%s", line);
    if (!(eq = strchr(tmp, '='))) return 0;
    *eq = '\0';
    if (strcasecmp(trim(tmp), key) != 0) return 0;
    *value = trim(eq + 1);
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[4096], tmp[4096], *data, *line, *next, *value;
    const char *found = def ? def : "";
    int in_section = 0;
    if (size <= 0) return 0;
    map_path(file, path, sizeof path);
    data = read_file(path);
    for (line = data; line && *line; line = next) {
        next = line + strcspn(line, "\r\n");
        if (*next) *next++ = '\0';
        while (*next == '\r' || *next == '\n') next++;
        if (*trim(line) == '[') in_section = is_section(line, section);
        else if (in_section && is_key(line, key, tmp, sizeof tmp, &value)) { found = value; break; }
    }
    snprintf(ret, (size_t)size, "%s", found);
    free(data);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    char path[4096], tmp[4096], *data, *line, *next, *old;
    int in_section = 0, section_seen = 0, written = 0;
    FILE *out;
    map_path(file, path, sizeof path);
    data = read_file(path);
    if (!(out = fopen(path, "wb"))) { free(data); return 0; }
    for (line = data; line && *line; line = next) {
        next = line + strcspn(line, "\r\n");
        if (*next) *next++ = '\0';
        while (*next == '\r' || *next == '\n') next++;
        if (*trim(line) == '[') {
            /* Leaving the section without having met the key: add it at its end. */
            if (in_section && !written) { fprintf(out, "%s=%s\n", key, value); written = 1; }
            in_section = is_section(line, section);
            section_seen |= in_section;
        } else if (in_section && !written && is_key(line, key, tmp, sizeof tmp, &old)) {
            fprintf(out, "%s=%s\n", key, value);
            written = 1;
            continue;
        }
        fprintf(out, "%s\n", line);
    }
    if (!written) {
        if (!section_seen) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    free(data);
    return 1;
}

void *LoadLibrary(const char *name)
{
    (void)name;
    return NULL;
}
