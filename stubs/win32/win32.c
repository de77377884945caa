/*
 * Stand-in for the two Win32 calls that Cas.AppSync makes, for running it under Mono on Linux:
 * - SendMessage (user32) stands in for the Windows program's window: it writes one readable line per
 *   message, "<message number> <wParam> <lParam>", each string in quotes (read as UTF-16, written as
 *   UTF-8, with \n, \r, \" and \\ escaped) or null for a null pointer, to standard output, or
 *   appends it to the file that the environment variable WIN32_STUB_MESSAGES names. It returns 0.
 * - WritePrivateProfileString (kernel32) writes key=value into [section] of an INI file, creating the
 *   file and the section and replacing an existing key. It returns 1, 0 when the file can't be written.
 * ManagementBase.dll.config maps user32.dll and kernel32.DLL to this library (libwin32.so).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void write_utf16(FILE *out, const uint16_t *s)
{
    if (s == NULL) {
        fputs("null", out);
        return;
    }
    fputc('"', out);
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        if (c == '\n' || c == '\r' || c == '"' || c == '\\') {
            fputc('\\', out);
            fputc(c == '\n' ? 'n' : c == '\r' ? 'r' : (int)c, out);
        } else if (c < 0x80) {
            fputc((int)c, out);
        } else if (c < 0x800) {
            fputc(0xC0 | (c >> 6), out);
            fputc(0x80 | (c & 0x3F), out);
        } else if (c < 0x10000) {
            fputc(0xE0 | (c >> 12), out);
            fputc(0x80 | ((c >> 6) & 0x3F), out);
            fputc(0x80 | (c & 0x3F), out);
        } else {
            fputc(0xF0 | (c >> 18), out);
            fputc(0x80 | ((c >> 12) & 0x3F), out);
            fputc(0x80 | ((c >> 6) & 0x3F), out);
            fputc(0x80 | (c & 0x3F), out);
        }
    }
    fputc('"', out);
}

intptr_t SendMessage(void *hWnd, uint32_t msg, const uint16_t *wParam, const uint16_t *lParam)
{
    const char *path = getenv("WIN32_STUB_MESSAGES");
    FILE *out = path != NULL && *path ? fopen(path, "a") : stdout;
    (void)hWnd;
    if (out == NULL)
        return 0;
    fprintf(out, "%u ", msg);
    write_utf16(out, wParam);
    fputc(' ', out);
    write_utf16(out, lParam);
    fputc('\n', out);
    if (out == stdout)
        fflush(out);
    else
        fclose(out);
    return 0;
}

/* Reads the whole file into a buffer ending in '\0'; an absent file reads as empty. */
static char *read_all(const char *path)
{
    FILE *in = fopen(path, "rb");
    char *text;
    long size = 0;
    if (in != NULL) {
        fseek(in, 0, SEEK_END);
        size = ftell(in);
        fseek(in, 0, SEEK_SET);
    }
    text = malloc(size + 1);
    if (text == NULL) {
        if (in != NULL)
            fclose(in);
        return NULL;
    }
    size = in != NULL ? (long)fread(text, 1, size, in) : 0;
    text[size] = '\0';
    if (in != NULL)
        fclose(in);
    return text;
}

/* Does the line starting at p, ending before end, name the section? */
static int is_section(const char *p, const char *end, const char *section)
{
    size_t n = strlen(section);
    return *p == '[' && end - p >= (long)n + 2 && strncasecmp(p + 1, section, n) == 0 && p[n + 1] == ']';
}

/* Does the line starting at p name the key before its '='? */
static int is_key(const char *p, const char *key)
{
    size_t n = strlen(key);
    return strncasecmp(p, key, n) == 0 && p[n] == '=';
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char *text = read_all(path);
    const char *p, *line_end, *insert = NULL, *skip_to = NULL;
    int in_section = 0;
    FILE *out;
    if (text == NULL)
        return 0;
    if (value == NULL)
        value = "";

    /* Find where the new line goes: over the key's old line, or at the end of the section. */
    for (p = text; *p; p = *line_end ? line_end + 1 : line_end) {
        line_end = strchr(p, '\n');
        if (line_end == NULL)
            line_end = p + strlen(p);
        if (*p == '[') {
            if (in_section)
                break;
            in_section = is_section(p, line_end, section);
            if (in_section)
                insert = *line_end ? line_end + 1 : line_end;
        } else if (in_section && is_key(p, key)) {
            insert = p;
            skip_to = *line_end ? line_end + 1 : line_end;
            break;
        } else if (in_section && p < line_end && *p != '\r') {
            insert = *line_end ? line_end + 1 : line_end;
        }
    }

    out = fopen(path, "wb");
    if (out == NULL) {
        free(text);
        return 0;
    }
    if (insert == NULL) {
        fputs(text, out);
        if (*text && text[strlen(text) - 1] != '\n')
            fputc('\n', out);
        fprintf(out, "[%s]\n%s=%s\n", section, key, value);
    } else {
        fwrite(text, 1, insert - text, out);
        if (insert > text && insert[-1] != '\n')
            fputc('\n', out);
        fprintf(out, "%s=%s\n", key, value);
        fputs(skip_to != NULL ? skip_to : insert, out);
    }
    free(text);
    return fclose(out) == 0;
}
