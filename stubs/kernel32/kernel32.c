/* Stand-in for Windows' kernel32 ini-file calls, GetPrivateProfileString and
 * WritePrivateProfileString, as PVDBUtility declares them, on ini files of [section] and
 * key=value lines. Sections and keys match without regard to case. A file name without a folder
 * is opened in the current folder (Windows looks in its own folder). Built to libkernel32.so. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 1024
#define MAX_LINE 4096

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Is the line "[section]"? */
static int is_section(const char *line, const char *section)
{
    char buf[MAX_LINE], *s;
    snprintf(buf, sizeof buf, "%s", line);
    s = trim(buf);
    if (*s != '[' || s[strlen(s) - 1] != ']') return 0;
    s[strlen(s) - 1] = '\0';
    return section == NULL || strcasecmp(trim(s + 1), section) == 0;
}

/* The value when the line is "key=value", else NULL. */
static char *value_of(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    char name[MAX_LINE];
    if (eq == NULL) return NULL;
    snprintf(name, sizeof name, "%.*s", (int)(eq - line), line);
    return strcasecmp(trim(name), key) == 0 ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char line[MAX_LINE], *value;
    const char *result = def ? def : "";
    int in_section = 0;
    FILE *f = fopen(filePath, "r");

    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            if (is_section(line, NULL)) in_section = is_section(line, section);
            else if (in_section && (value = value_of(line, key)) != NULL)
            {
                result = value;
                break;
            }
        }
    }
    snprintf(retVal, size, "%s", result);
    if (f != NULL) fclose(f);
    return (int)strlen(retVal);
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    static char lines[MAX_LINES][MAX_LINE];
    int count = 0, i, in_section = 0, section_end = -1, key_line = -1;
    FILE *f = fopen(filePath, "r");

    if (f != NULL)
    {
        while (count < MAX_LINES && fgets(lines[count], MAX_LINE, f) != NULL)
        {
            char copy[MAX_LINE];
            lines[count][strcspn(lines[count], "\r\n")] = '\0';
            snprintf(copy, sizeof copy, "%s", lines[count]);
            if (is_section(copy, NULL)) in_section = is_section(copy, section);
            else if (in_section && value_of(copy, key) != NULL) key_line = count;
            if (in_section && *trim(copy) != '\0') section_end = count;
            count++;
        }
        fclose(f);
    }

    if ((f = fopen(filePath, "w")) == NULL) return 0;
    for (i = 0; i < count; i++)
    {
        if (i == key_line) fprintf(f, "%s=%s\n", key, val);
        else fprintf(f, "%s\n", lines[i]);
        if (i == section_end && key_line < 0) fprintf(f, "%s=%s\n", key, val);
    }
    if (section_end < 0) fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    fclose(f);
    return 1;
}
