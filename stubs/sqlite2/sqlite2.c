/*
 * Stand-in for SQLiteDll.dll / SQLiteDll64.dll: the five SQLite 2 C API entry points that
 * Raldafen.SQLite calls, carried out by Debian's libsqlite3. Database files are SQLite 3.
 * An error text is handed back through errmsg; it stays valid until the next call on the thread.
 * A file name is a Windows path as the DLL takes it: its backslashes are separators.
 */
#include <sqlite3.h>
#include <string.h>

static __thread char last_error[1024];

static void set_error(char **errmsg, const char *text)
{
    if (errmsg == 0) return;
    if (text == 0) { *errmsg = 0; return; }
    strncpy(last_error, text, sizeof(last_error) - 1);
    last_error[sizeof(last_error) - 1] = 0;
    *errmsg = last_error;
}

sqlite3 *sqlite_open(const char *filename, int mode, char **errmsg)
{
    sqlite3 *db = 0;
    char path[4096];
    (void)mode;
    strncpy(path, filename, sizeof(path) - 1);
    path[sizeof(path) - 1] = 0;
    for (char *c = path; *c; c++)
        if (*c == '\\') *c = '/';
    if (sqlite3_open_v2(path, &db, SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE, 0) != SQLITE_OK) {
        set_error(errmsg, db ? sqlite3_errmsg(db) : "unable to open database file");
        sqlite3_close(db);
        return 0;
    }
    set_error(errmsg, 0);
    return db;
}

void sqlite_close(sqlite3 *db)
{
    sqlite3_close(db);
}

int sqlite_exec(sqlite3 *db, const char *sql, sqlite3_callback callback, void *arg, char **errmsg)
{
    char *err = 0;
    int rc = sqlite3_exec(db, sql, callback, arg, &err);
    set_error(errmsg, err);
    sqlite3_free(err);
    return rc;
}

int sqlite_get_table(sqlite3 *db, const char *sql, char ***result, int *nrow, int *ncolumn, char **errmsg)
{
    char *err = 0;
    int rc = sqlite3_get_table(db, sql, result, nrow, ncolumn, &err);
    set_error(errmsg, err);
    sqlite3_free(err);
    return rc;
}

void sqlite_free_table(char **result)
{
    sqlite3_free_table(result);
}
