/*
 * Stand-in for Windows' ODBC text driver, "Microsoft Text Driver (*.txt; *.csv)", which does not
 * exist on Linux. A small ODBC driver that unixODBC's driver manager loads (registered in this
 * folder's odbcinst.ini), holding only what EltaRia's CSVImport uses through Mono's System.Data.Odbc
 * (OdbcConnection.Open, OdbcDataAdapter.Fill, Close) and what the driver manager itself asks for.
 *
 * Dbq in the connection string names a folder; "Select * from [file]" (brackets optional) reads that
 * file of the folder: the first line holds the column names, fields are separated by commas and may
 * be double-quoted (a quote inside doubled), lines end in CRLF or LF. Every column is text; an empty
 * field is NULL. The file is read as UTF-8 (a byte that is no UTF-8 counts as Latin-1).
 */
#include <sql.h>
#include <sqlext.h>
#include <sqlucode.h>
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef struct
{
    char state[6];
    char message[8704];
} Diag;

typedef struct
{
    Diag diag;
} Env;

typedef struct
{
    Diag diag;
    char folder[4096];
} Dbc;

typedef struct
{
    Diag diag;
    Dbc *dbc;
    int columnCount;
    char **names;
    int rowCount;
    char ***rows;       /* rows[r][c], NULL for an empty field */
    int row;            /* current row, -1 before the first fetch */
    int lastColumn;     /* column of the last SQLGetData, for reads in parts */
    size_t offset;      /* bytes of that column's value already returned */
} Stmt;

static void set_diag(Diag *d, const char *state, const char *message)
{
    snprintf(d->state, sizeof d->state, "%s", state);
    snprintf(d->message, sizeof d->message, "[EltaRia][Text Driver]%s", message);
}

static Diag *diag_of(SQLSMALLINT type, SQLHANDLE handle)
{
    if (handle == NULL)
        return NULL;
    switch (type)
    {
    case SQL_HANDLE_ENV: return &((Env *)handle)->diag;
    case SQL_HANDLE_DBC: return &((Dbc *)handle)->diag;
    case SQL_HANDLE_STMT: return &((Stmt *)handle)->diag;
    }
    return NULL;
}

static void copy_out(const char *value, SQLCHAR *buffer, SQLSMALLINT size, SQLSMALLINT *length)
{
    if (length != NULL)
        *length = (SQLSMALLINT)strlen(value);
    if (buffer != NULL && size > 0)
        snprintf((char *)buffer, size, "%s", value);
}

/* ---- the result: reading the file ---- */

static void free_result(Stmt *s)
{
    int r, c;
    for (r = 0; r < s->rowCount; r++)
    {
        for (c = 0; c < s->columnCount; c++)
            free(s->rows[r][c]);
        free(s->rows[r]);
    }
    for (c = 0; c < s->columnCount; c++)
        free(s->names[c]);
    free(s->rows);
    free(s->names);
    s->rows = NULL;
    s->names = NULL;
    s->rowCount = s->columnCount = 0;
    s->row = -1;
}

/* Splits the text at *pos into the fields of one line; returns how many, or -1 at the end. */
static int read_line(const char *text, size_t *pos, char ***fields)
{
    size_t p = *pos, capacity = 8;
    int count = 0;
    if (text[p] == '\0')
        return -1;
    *fields = malloc(capacity * sizeof(char *));
    for (;;)
    {
        size_t length = 0, room = 64;
        char *field = malloc(room);
        int quoted = text[p] == '"';
        if (quoted)
            p++;
        for (;;)
        {
            char ch = text[p];
            if (ch == '\0')
                break;
            if (quoted)
            {
                if (ch == '"' && text[p + 1] == '"')
                    p++;
                else if (ch == '"')
                {
                    quoted = 0;
                    p++;
                    continue;
                }
            }
            else if (ch == ',' || ch == '\n' || (ch == '\r' && text[p + 1] == '\n'))
                break;
            if (length + 2 > room)
                field = realloc(field, room *= 2);
            field[length++] = ch;
            p++;
        }
        field[length] = '\0';
        if (length == 0)
        {
            free(field);
            field = NULL;
        }
        if ((size_t)count == capacity)
            *fields = realloc(*fields, (capacity *= 2) * sizeof(char *));
        (*fields)[count++] = field;
        if (text[p] != ',')
            break;
        p++;
    }
    if (text[p] == '\r')
        p++;
    if (text[p] == '\n')
        p++;
    *pos = p;
    return count;
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text;
    long size;
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    size = (long)fread(text, 1, size, f);
    text[size] = '\0';
    fclose(f);
    return text;
}

static SQLRETURN load_table(Stmt *s, const char *table)
{
    char path[8192], message[8400];
    char *text, **fields;
    size_t pos = 0;
    int count, c, capacity = 16;
    struct stat st;

    snprintf(path, sizeof path, "%s/%s", s->dbc->folder, table);
    if (stat(path, &st) != 0 || !S_ISREG(st.st_mode) || (text = read_file(path)) == NULL)
    {
        snprintf(message, sizeof message, "The file '%s' could not be found in the folder '%s'.",
            table, s->dbc->folder);
        set_diag(&s->diag, "42S02", message);
        return SQL_ERROR;
    }
    if (strncmp(text, "\xEF\xBB\xBF", 3) == 0)
        pos = 3;
    count = read_line(text, &pos, &s->names);
    if (count < 0)
    {
        free(text);
        snprintf(message, sizeof message, "The file '%s' has no line of column names.", table);
        set_diag(&s->diag, "HY000", message);
        return SQL_ERROR;
    }
    s->columnCount = count;
    for (c = 0; c < count; c++)
        if (s->names[c] == NULL)
            s->names[c] = strdup("");
    s->rows = malloc(capacity * sizeof(char **));
    while ((count = read_line(text, &pos, &fields)) >= 0)
    {
        /* a line holding nothing is skipped */
        if (count == 1 && fields[0] == NULL)
        {
            free(fields);
            continue;
        }
        if (count < s->columnCount)
        {
            fields = realloc(fields, s->columnCount * sizeof(char *));
            for (c = count; c < s->columnCount; c++)
                fields[c] = NULL;
        }
        for (c = s->columnCount; c < count; c++)
            free(fields[c]);
        if (s->rowCount == capacity)
            s->rows = realloc(s->rows, (capacity *= 2) * sizeof(char **));
        s->rows[s->rowCount++] = fields;
    }
    free(text);
    return SQL_SUCCESS;
}

/* Takes the file name out of "Select * from [name]"; returns 0 when the statement is not that. */
static int parse_select(const char *sql, char *table, size_t size)
{
    const char *p = sql, *start, *end;
    const char *words[] = { "select", "*", "from" };
    int w;
    for (w = 0; w < 3; w++)
    {
        size_t n = strlen(words[w]);
        while (isspace((unsigned char)*p))
            p++;
        if (strncasecmp(p, words[w], n) != 0)
            return 0;
        p += n;
        if (w != 1 && *p != '\0' && !isspace((unsigned char)*p) && *p != '*' && *p != '[')
            return 0;
    }
    while (isspace((unsigned char)*p))
        p++;
    if (*p == '[')
    {
        start = ++p;
        end = strchr(p, ']');
        if (end == NULL)
            return 0;
        p = end + 1;
    }
    else
    {
        start = p;
        while (*p != '\0' && !isspace((unsigned char)*p) && *p != ';')
            p++;
        end = p;
    }
    while (isspace((unsigned char)*p) || *p == ';')
        p++;
    if (*p != '\0' || end == start || (size_t)(end - start) >= size)
        return 0;
    memcpy(table, start, end - start);
    table[end - start] = '\0';
    return 1;
}

/* ---- handles ---- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
    switch (type)
    {
    case SQL_HANDLE_ENV:
        *output = calloc(1, sizeof(Env));
        return SQL_SUCCESS;
    case SQL_HANDLE_DBC:
        *output = calloc(1, sizeof(Dbc));
        return SQL_SUCCESS;
    case SQL_HANDLE_STMT:
    {
        Stmt *s = calloc(1, sizeof(Stmt));
        s->dbc = input;
        s->row = -1;
        *output = s;
        return SQL_SUCCESS;
    }
    }
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE handle)
{
    if (type == SQL_HANDLE_STMT)
        free_result(handle);
    free(handle);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV env, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLCHAR *state,
    SQLINTEGER *native, SQLCHAR *message, SQLSMALLINT size, SQLSMALLINT *length)
{
    Diag *d = diag_of(type, handle);
    if (d == NULL || record != 1 || d->state[0] == '\0')
        return SQL_NO_DATA;
    if (state != NULL)
        memcpy(state, d->state, 6);
    if (native != NULL)
        *native = 0;
    copy_out(d->message, message, size, length);
    return SQL_SUCCESS;
}

/* The driver manager counts a handle's records with this before it reads them with SQLGetDiagRec;
   System.Data.Odbc reads the state of the record with it. */
SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLSMALLINT field,
    SQLPOINTER value, SQLSMALLINT size, SQLSMALLINT *length)
{
    Diag *d = diag_of(type, handle);
    if (d == NULL)
        return SQL_INVALID_HANDLE;
    if (field == SQL_DIAG_NUMBER)
    {
        *(SQLINTEGER *)value = d->state[0] != '\0';
        return SQL_SUCCESS;
    }
    if (record != 1 || d->state[0] == '\0')
        return SQL_NO_DATA;
    switch (field)
    {
    case SQL_DIAG_SQLSTATE:
        copy_out(d->state, value, size, length);
        return SQL_SUCCESS;
    case SQL_DIAG_MESSAGE_TEXT:
        copy_out(d->message, value, size, length);
        return SQL_SUCCESS;
    case SQL_DIAG_NATIVE:
        *(SQLINTEGER *)value = 0;
        return SQL_SUCCESS;
    }
    return SQL_ERROR;
}

/* ---- connection ---- */

/* Finds key's value in "key=value;key={value};..." (keys in any case); returns 0 when it is absent. */
static int connection_value(const char *text, const char *key, char *value, size_t size)
{
    const char *p = text;
    size_t n = strlen(key);
    while (*p != '\0')
    {
        const char *end;
        int match;
        while (isspace((unsigned char)*p) || *p == ';')
            p++;
        match = strncasecmp(p, key, n) == 0 && p[n] == '=';
        p = strchr(p, '=');
        if (p == NULL)
            return 0;
        p++;
        end = *p == '{' ? strchr(p, '}') : NULL;
        if (end != NULL)
            p++;
        else
            end = p + strcspn(p, ";");
        if (match)
        {
            snprintf(value, size, "%.*s", (int)(end - p), p);
            return 1;
        }
        p = *end == '}' ? end + 1 : end;
    }
    return 0;
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC handle, SQLHWND window, SQLCHAR *in, SQLSMALLINT inLength,
    SQLCHAR *out, SQLSMALLINT outSize, SQLSMALLINT *outLength, SQLUSMALLINT completion)
{
    Dbc *dbc = handle;
    char text[8192], message[4200];
    struct stat st;
    size_t length = inLength == SQL_NTS ? strlen((char *)in) : (size_t)inLength;
    snprintf(text, sizeof text, "%.*s", (int)length, (char *)in);
    if (!connection_value(text, "Dbq", dbc->folder, sizeof dbc->folder))
    {
        set_diag(&dbc->diag, "08001", "The connection string names no folder (Dbq).");
        return SQL_ERROR;
    }
    if (stat(dbc->folder, &st) != 0 || !S_ISDIR(st.st_mode))
    {
        snprintf(message, sizeof message, "'%s' is not a valid path.", dbc->folder);
        set_diag(&dbc->diag, "08001", message);
        return SQL_ERROR;
    }
    copy_out(text, out, outSize, outLength);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC handle)
{
    return SQL_SUCCESS;
}

/* ---- statements ---- */

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT handle, SQLCHAR *sql, SQLINTEGER sqlLength)
{
    Stmt *s = handle;
    char text[8192], table[4096];
    size_t length = sqlLength == SQL_NTS ? strlen((char *)sql) : (size_t)sqlLength;
    snprintf(text, sizeof text, "%.*s", (int)length, (char *)sql);
    free_result(s);
    if (!parse_select(text, table, sizeof table))
    {
        set_diag(&s->diag, "42000", "Only \"Select * from [file]\" is understood.");
        return SQL_ERROR;
    }
    return load_table(s, table);
}

SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT handle, SQLSMALLINT *count)
{
    *count = (SQLSMALLINT)((Stmt *)handle)->columnCount;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLRowCount(SQLHSTMT handle, SQLLEN *count)
{
    *count = -1;
    return SQL_SUCCESS;
}

static int valid_column(Stmt *s, SQLUSMALLINT column)
{
    if (column >= 1 && column <= s->columnCount)
        return 1;
    set_diag(&s->diag, "07009", "Invalid column number.");
    return 0;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT handle)
{
    Stmt *s = handle;
    if (s->row + 1 >= s->rowCount)
    {
        s->row = s->rowCount;
        return SQL_NO_DATA;
    }
    s->row++;
    s->lastColumn = 0;
    s->offset = 0;
    return SQL_SUCCESS;
}

/* Decodes one character of UTF-8 at *p (a byte that is no UTF-8 is taken as Latin-1). */
static unsigned long next_char(const unsigned char **p)
{
    const unsigned char *s = *p;
    int extra = s[0] >= 0xF0 && s[0] < 0xF8 ? 3 : s[0] >= 0xE0 ? 2 : s[0] >= 0xC0 ? 1 : 0;
    unsigned long ch = extra == 0 ? s[0] : s[0] & (0x3F >> extra);
    int i;
    for (i = 1; i <= extra; i++)
        if ((s[i] & 0xC0) != 0x80)
        {
            *p = s + 1;
            return s[0];
        }
        else
            ch = (ch << 6) | (s[i] & 0x3F);
    *p = s + extra + 1;
    return ch;
}

/* Gives the value as UTF-16 in wide; returns its length in code units. */
static size_t to_wide(const char *value, SQLWCHAR **wide)
{
    const unsigned char *p = (const unsigned char *)value;
    size_t n = 0;
    *wide = malloc((strlen(value) + 1) * 2 * sizeof(SQLWCHAR));
    while (*p != '\0')
    {
        unsigned long ch = next_char(&p);
        if (ch >= 0x10000)
        {
            ch -= 0x10000;
            (*wide)[n++] = (SQLWCHAR)(0xD800 | (ch >> 10));
            ch = 0xDC00 | (ch & 0x3FF);
        }
        (*wide)[n++] = (SQLWCHAR)ch;
    }
    return n;
}

/* Gives the value as UTF-16 (System.Data.Odbc asks for SQL_C_WCHAR), in parts when the buffer is short. */
SQLRETURN SQL_API SQLGetData(SQLHSTMT handle, SQLUSMALLINT column, SQLSMALLINT cType, SQLPOINTER buffer,
    SQLLEN size, SQLLEN *indicator)
{
    Stmt *s = handle;
    const char *value;
    SQLWCHAR *wide;
    size_t total, left, room, n;
    if (s->row < 0 || s->row >= s->rowCount)
    {
        set_diag(&s->diag, "24000", "No row is fetched.");
        return SQL_ERROR;
    }
    if (!valid_column(s, column))
        return SQL_ERROR;
    if (cType != SQL_C_WCHAR)
    {
        set_diag(&s->diag, "07006", "Restricted data type attribute violation: values are read as SQL_C_WCHAR.");
        return SQL_ERROR;
    }
    if (column != s->lastColumn)
    {
        s->lastColumn = column;
        s->offset = 0;
    }
    value = s->rows[s->row][column - 1];
    if (value == NULL)
    {
        *indicator = SQL_NULL_DATA;
        return SQL_SUCCESS;
    }
    total = to_wide(value, &wide);
    if (s->offset > 0 && s->offset >= total)
    {
        free(wide);
        return SQL_NO_DATA;
    }
    left = total - s->offset;
    *indicator = (SQLLEN)(left * sizeof(SQLWCHAR));
    /* room for the terminator is kept, and a surrogate pair is not split */
    room = size > 0 ? (size_t)size / sizeof(SQLWCHAR) : 0;
    room = room > 0 ? room - 1 : 0;
    n = left < room ? left : room;
    if (n < left && n > 0 && (wide[s->offset + n - 1] & 0xFC00) == 0xD800)
        n--;
    if (size > 0)
    {
        memcpy(buffer, wide + s->offset, n * sizeof(SQLWCHAR));
        ((SQLWCHAR *)buffer)[n] = 0;
    }
    s->offset += n;
    free(wide);
    if (n < left)
    {
        set_diag(&s->diag, "01004", "String data, right truncated.");
        return SQL_SUCCESS_WITH_INFO;
    }
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT handle, SQLUSMALLINT option)
{
    if (option == SQL_CLOSE)
        free_result(handle);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT handle)
{
    return SQL_NO_DATA;
}

/* ---- attributes and information ---- */

SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT handle, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    /* a file is read at once, so the query timeout that System.Data.Odbc sets has nothing to limit */
    if (attribute == SQL_ATTR_QUERY_TIMEOUT)
        return SQL_SUCCESS;
    set_diag(&((Stmt *)handle)->diag, "HYC00", "Optional feature not implemented.");
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLGetConnectAttr(SQLHDBC handle, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER size,
    SQLINTEGER *length)
{
    if (attribute == SQL_ATTR_CONNECTION_DEAD)
    {
        *(SQLUINTEGER *)value = SQL_CD_FALSE;
        return SQL_SUCCESS;
    }
    set_diag(&((Dbc *)handle)->diag, "HYC00", "Optional feature not implemented.");
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLGetInfo(SQLHDBC handle, SQLUSMALLINT type, SQLPOINTER value, SQLSMALLINT size,
    SQLSMALLINT *length)
{
    switch (type)
    {
    case SQL_DRIVER_ODBC_VER:
        copy_out("03.00", value, size, length);
        return SQL_SUCCESS;
    case SQL_DRIVER_NAME:
        copy_out("libtextodbc.so", value, size, length);
        return SQL_SUCCESS;
    }
    set_diag(&((Dbc *)handle)->diag, "HY096", "Information type out of range.");
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLColAttribute(SQLHSTMT handle, SQLUSMALLINT column, SQLUSMALLINT field, SQLPOINTER text,
    SQLSMALLINT size, SQLSMALLINT *length, SQLLEN *number)
{
    Stmt *s = handle;
    if (!valid_column(s, column))
        return SQL_ERROR;
    if (field == SQL_DESC_NAME)
    {
        copy_out(s->names[column - 1], text, size, length);
        return SQL_SUCCESS;
    }
    if (field == SQL_DESC_CONCISE_TYPE)
    {
        *number = SQL_VARCHAR;
        return SQL_SUCCESS;
    }
    set_diag(&s->diag, "HY091", "Invalid descriptor field identifier.");
    return SQL_ERROR;
}
