#!/usr/bin/env python3
"""Stand-in for the web back end of ValnoLiaU3's WebEngine / HttpServer (not here).

It serves the four paths that HttpServer calls, from a folder and a database of its own
(FOLDER/data.db, made from SCHEMA when missing: ValnoLiaU3/Data/Data_G4A_20150430.sql).
Answers that are not data are a number (HttpTransferStatus): 0 success, 1 data not there,
2 unknown type, -1 failed.

GET  /models/getXmlByTable.php?type=&count=&where=&order=
     type u1..u5 (missing car, missing people, suspect, tornado, map: the tables LocalEngine
     reads) or id (where is then a table name: its next primary key, as "id"). count >= 0 limits
     the records. Answer: <tables><table error="0"><name/><columns><column/>...</columns>
     <records><record><COLUMN>value</COLUMN>...</record>...</records></table>...</tables>
POST /models/saveData.php   data=<tables><table><name/><records><record opt="1|2|3">... (as
     HttpServer.SaveData writes): insert, update, delete by the table's primary key; a key of
     "" or -1 is given by the database.
POST /models/saveFile.php   filename=NAME&type=T&archive=A&data=BYTES: FOLDER/T/A/NAME;
     a NAME starting with "-" deletes that file.
GET  /models/getFile.php?type=T&archive=A&file=NAME: the file's bytes (404 when not there).

Usage: web.py FOLDER SCHEMA [--host 127.0.0.1] [--port 32771]
"""
import argparse, os, re, sqlite3, sys, threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote_to_bytes, urlsplit

TABLES = {"u1": ["tabmissingcardetail"], "u2": ["tabmissingpeopledetail"], "u3": ["tabsuspectdetail"],
          "u4": [], "u5": ["tabmaparea", "tabmap", "tabmapgrid"]}
lock = threading.Lock()


def primary_key(db, table):
    keys = [row[1] for row in db.execute("PRAGMA table_info(%s)" % table) if row[5]]
    if not keys:
        raise LookupError(table)
    return keys[0]


def table_element(tables, name, cursor=None, error=0):
    table = ET.SubElement(tables, "table", error=str(error))
    ET.SubElement(table, "name").text = name
    columns, records = ET.SubElement(table, "columns"), ET.SubElement(table, "records")
    if cursor is not None:
        names = [c[0] for c in cursor.description]
        for column in names:
            ET.SubElement(columns, "column").text = column
        for row in cursor:
            record = ET.SubElement(records, "record")
            for column, value in zip(names, row):
                ET.SubElement(record, column).text = "" if value is None else str(value)


def get_data(db, query):
    kind = query.get("type", [""])[0]
    where, order = query.get("where", [""])[0], query.get("order", [""])[0]
    tables = ET.Element("tables")
    if kind == "id":
        try:
            cursor = db.execute("SELECT IFNULL(MAX(%s) + 1, 1) AS id FROM %s" % (primary_key(db, where), where))
            table_element(tables, where, cursor)
        except (LookupError, sqlite3.Error):
            table_element(tables, where, error=1)
        return ET.tostring(tables, encoding="unicode")
    if kind not in TABLES:
        return "2"
    count = int(query.get("count", ["-1"])[0])
    condition = (" WHERE " + where if where.strip() else "") + (" ORDER BY " + order if order.strip() else "") + \
        (" LIMIT %d" % count if count >= 0 else "")
    for i, name in enumerate(TABLES[kind]):
        if i == 0:
            sql = "SELECT * FROM %s%s" % (name, condition)
        else:
            sql = "SELECT * FROM %s WHERE areaid in (SELECT id FROM %s%s)" % (name, TABLES[kind][0], condition)
        table_element(tables, name, db.execute(sql))
    return ET.tostring(tables, encoding="unicode")


def save_data(db, body):
    tables = ET.fromstring(parse_qs(body.decode("ascii"))["data"][0])
    with db:
        for table in tables.findall("table"):
            name = table.find("name").text
            key = primary_key(db, name)
            for record in table.find("records"):
                values = {field.tag: field.text or "" for field in record}
                opt = record.get("opt")
                if opt == "1":
                    if values.get(key) in ("", "-1"):
                        values[key] = None
                    db.execute("INSERT INTO %s (%s) VALUES (%s)" % (name, ",".join(values), ",".join("?" * len(values))),
                               list(values.values()))
                elif opt == "2":
                    columns = [c for c in values if c != key]
                    db.execute("UPDATE %s SET %s WHERE %s = ?" % (name, ",".join(c + " = ?" for c in columns), key),
                               [values[c] for c in columns] + [values[key]])
                elif opt == "3":
                    db.execute("DELETE FROM %s WHERE %s = ?" % (name, key), [values[key]])
    return "0"


def save_file(folder, body):
    fields = re.match(rb"filename=(.*)&type=(-?\d+)&archive=(-?\d+)&data=(.*)$", body, re.S)
    name = unquote_to_bytes(fields.group(1).replace(b"+", b" ")).decode("utf-8")
    path = os.path.join(folder, fields.group(2).decode(), fields.group(3).decode(), os.path.basename(name.lstrip("-")))
    if name.startswith("-"):
        if os.path.exists(path):
            os.remove(path)
        return "0"
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        f.write(unquote_to_bytes(fields.group(4).replace(b"+", b" ")))
    return "0"


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, data, status=200):
        data = data.encode("utf-8") if isinstance(data, str) else data
        self.send_response(status)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path == "/models/getXmlByTable.php":
            with lock:
                self.answer(get_data(self.server.db, query))
        elif url.path == "/models/getFile.php":
            path = os.path.join(self.server.folder, query["type"][0], query["archive"][0], os.path.basename(query["file"][0]))
            if os.path.isfile(path):
                with open(path, "rb") as f:
                    self.answer(f.read())
            else:
                self.answer("1", 404)
        else:
            self.answer("", 404)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        path = urlsplit(self.path).path
        try:
            with lock:
                if path == "/models/saveData.php":
                    self.answer(save_data(self.server.db, body))
                elif path == "/models/saveFile.php":
                    self.answer(save_file(self.server.folder, body))
                else:
                    self.answer("", 404)
        except (LookupError, AttributeError, ET.ParseError, sqlite3.Error) as e:
            log("failed: %r" % e)
            self.answer("-1")

    def log_message(self, format, *args):
        log(format % args)


def log(text):
    print(text, flush=True)


def main():
    parser = argparse.ArgumentParser(description="Web back end stand-in")
    parser.add_argument("folder", help="folder of the files and the database")
    parser.add_argument("schema", help="schema that makes the database when it is missing")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=32771)
    opts = parser.parse_args()
    os.makedirs(opts.folder, exist_ok=True)
    path = os.path.join(opts.folder, "data.db")
    new = not os.path.exists(path)
    server = ThreadingHTTPServer((opts.host, opts.port), Handler)
    server.folder = opts.folder
    server.db = sqlite3.connect(path, check_same_thread=False)
    if new:
        with open(opts.schema, encoding="utf-8") as f:
            server.db.executescript(f.read())
    log("web listening on %s:%d" % (opts.host, opts.port))
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
