/*
 * Stand-in for the c-treeACE ODBC driver: an ODBC driver library that hands every call on to
 * PostgreSQL's ODBC driver, which it is linked against. c-treeACE reads a date escape with no
 * blank after its key, {d'2020-01-01'}; PostgreSQL's driver needs {d '2020-01-01'}, so the
 * statements the program sends are given that blank on their way through.
 * Built by stubs/with-standins.sh; stubs/Dentrix/odbc.ini names it as the data source's driver.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>

typedef short SQLRETURN;
typedef void *SQLHSTMT;
typedef int SQLINTEGER;
typedef unsigned short SQLWCHAR;
#define SQL_NTS (-3)

typedef SQLRETURN (*TextCall)(SQLHSTMT, SQLWCHAR *, SQLINTEGER);

static int isletter(SQLWCHAR c)
{
    return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
}

/* Copies the statement, putting a blank between an escape's key and the quote that follows it. */
static SQLWCHAR *spaced(const SQLWCHAR *text, SQLINTEGER length, SQLINTEGER *newLength)
{
    SQLINTEGER i, j = 0;
    SQLWCHAR *copy;
    if (length == SQL_NTS)
        for (length = 0; text[length]; length++);
    copy = malloc((length * 2 + 1) * sizeof(SQLWCHAR));
    for (i = 0; i < length; i++)
    {
        copy[j++] = text[i];
        if (text[i] == '{')
        {
            while (i + 1 < length && isletter(text[i + 1]))
                copy[j++] = text[++i];
            if (i + 1 < length && text[i + 1] == '\'')
                copy[j++] = ' ';
        }
    }
    copy[j] = 0;
    *newLength = j;
    return copy;
}

static SQLRETURN handOn(const char *name, SQLHSTMT statement, SQLWCHAR *text, SQLINTEGER length)
{
    TextCall call = (TextCall)dlsym(RTLD_NEXT, name);
    SQLINTEGER newLength;
    SQLWCHAR *copy = spaced(text, length, &newLength);
    SQLRETURN result = call(statement, copy, newLength);
    free(copy);
    return result;
}

SQLRETURN SQLExecDirectW(SQLHSTMT statement, SQLWCHAR *text, SQLINTEGER length)
{
    return handOn("SQLExecDirectW", statement, text, length);
}

SQLRETURN SQLPrepareW(SQLHSTMT statement, SQLWCHAR *text, SQLINTEGER length)
{
    return handOn("SQLPrepareW", statement, text, length);
}
