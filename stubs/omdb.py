#!/usr/bin/env python3
"""Stand-in for the OMDb web API (www.omdbapi.com), which can't be reached here.
It answers ?s= (with type=) and ?i= from omdb.json beside it, and serves a blank poster image.
It takes the whole URL in the request line, as a proxy does: start it with
    python3 stubs/omdb.py PORT
and point the program at it with http_proxy=http://127.0.0.1:PORT."""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "omdb.json"), encoding="utf-8") as f:
    RECORDS = json.load(f)
SEARCH_FIELDS = ("Title", "Year", "imdbID", "Type", "Poster")


def answer(query):
    if "s" in query:
        text, kind = query["s"][0].lower(), query.get("type", [None])[0]
        found = [{k: r[k] for k in SEARCH_FIELDS} for r in RECORDS
                 if text and text in r["Title"].lower() and kind in (None, r["Type"])]
        if not found:
            return {"Response": "False", "Error": "Movie not found!"}
        return {"Search": found, "totalResults": str(len(found)), "Response": "True"}
    for r in RECORDS:
        if r["imdbID"] == query.get("i", [""])[0]:
            return dict(r, Response="True")
    return {"Response": "False", "Error": "Incorrect IMDb ID."}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/poster.png":
            with open(os.path.join(HERE, "poster.png"), "rb") as f:
                self.reply(200, "image/png", f.read())
        elif url.path in ("", "/"):
            body = json.dumps(answer(parse_qs(url.query, keep_blank_values=True))).encode()
            self.reply(200, "application/json; charset=utf-8", body)
        else:
            self.reply(404, "text/plain", b"Not found")

    def reply(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
