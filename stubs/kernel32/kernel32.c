/* Stand-in for the two INI functions of Windows' kernel32 that Form1 imports
 * (GetPrivateProfileString, WritePrivateProfileString). Built as libkernel32.so, which Mono
 * finds for [DllImport("kernel32")]. A '\' in the path is taken as a folder separator. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE 1024

static void unixpath(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i < n - 1; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == '\n' || e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t')) *--e = 0;
    return s;
}

/* The section name of a "[name]" line, or NULL for any other line. */
static char *section_of(char *line)
{
    char *s = trim(line), *e;
    if (*s != '[' || !(e = strchr(s, ']'))) return NULL;
    *e = 0;
    return s + 1;
}

/* For a "key=value" line: cuts it at '=' and returns the value; NULL for any other line. */
static char *split_key(char *line, char **key)
{
    char *eq = strchr(line, '=');
    if (!eq) return NULL;
    *eq = 0;
    *key = trim(line);
    return trim(eq + 1);
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *ret, unsigned int size, const char *file)
{
    char path[LINE], line[LINE], copy[LINE], *name, *k, *v;
    const char *found = def ? def : "";
    int in = 0;
    FILE *f;
    if (size == 0) return 0;
    unixpath(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL) {
        while (fgets(line, sizeof line, f)) {
            strcpy(copy, line);
            if ((name = section_of(copy)) != NULL) { in = strcasecmp(name, section) == 0; continue; }
            if (in && key && (v = split_key(line, &k)) != NULL && strcasecmp(k, key) == 0) {
                strncpy(copy, v, sizeof copy - 1);
                copy[sizeof copy - 1] = 0;
                found = copy;
                break;
            }
        }
        fclose(f);
    }
    strncpy(ret, found, size - 1);
    ret[size - 1] = 0;
    return (unsigned int)strlen(ret);
}

/* Sets key=val in section (adding the section or key where missing); a NULL val removes the key,
 * a NULL key removes the whole section. */
long long WritePrivateProfileString(const char *section, const char *key, const char *val,
                                    const char *file)
{
    char path[LINE], line[LINE], copy[LINE], *name, *k, *out = NULL;
    size_t len = 0;
    int in = 0, done = 0;
    FILE *f, *m = open_memstream(&out, &len);
    unixpath(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL) {
        while (fgets(line, sizeof line, f)) {
            strcpy(copy, line);
            if ((name = section_of(copy)) != NULL) {
                if (in && !done && key && val) { fprintf(m, "%s=%s\n", key, val); done = 1; }
                in = strcasecmp(name, section) == 0;
                if (in && !key) continue;
            } else if (in) {
                if (!key) continue;
                strcpy(copy, line);
                if (split_key(copy, &k) != NULL && strcasecmp(k, key) == 0) {
                    if (val && !done) fprintf(m, "%s=%s\n", key, val);
                    done = 1;
                    continue;
                }
            }
            fputs(line, m);
            if (line[strlen(line) - 1] != '\n') fputc('\n', m);
        }
        fclose(f);
    }
    if (key && val && !done) {
        if (!in) fprintf(m, "[%s]\n", section);
        fprintf(m, "%s=%s\n", key, val);
    }
    fclose(m);
    if ((f = fopen(path, "w")) == NULL) { free(out); return 0; }
    fwrite(out, 1, len, f);
    fclose(f);
    free(out);
    return 1;
}
