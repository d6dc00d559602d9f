#!/usr/bin/env python3
"""Stand-in for the app's resource, firmware and API server (python3 standard library).

  python3 stubs/server.py [port] [folder]

Serves the files of the folder (stubs/res by default): a game's version.txt and the resources it
lists, and the firmware files. /firmware/<series>/<version>.json answers whether a newer firmware
file than <version> lies in firmware/<series>/, and a POST answers with the form it was sent.
Port 0 takes a free port; the first line printed names the port.
"""
import json
import os
import sys
import urllib.parse
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer

ROOT = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "res")


def version_key(version):
    return tuple(int(part) for part in version.split("."))


def firmware(series, version):
    """The newest firmware file of the series, when it is newer than version; None for no series."""
    folder = os.path.join(ROOT, "firmware", series)
    if not os.path.isdir(folder):
        return None
    current = version_key(version)
    newest = max(((version_key(name[:-4]), name) for name in os.listdir(folder) if name.endswith(".bin")), default=None)
    if newest and newest[0] > current:
        return {"code": False, "data": {"code": "1", "FileName": series + "/" + newest[1]}}
    return {"code": False, "data": {"code": "0", "FileName": ""}}


class Handler(SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=ROOT, **kwargs)

    def do_GET(self):
        parts = urllib.parse.urlparse(self.path).path.strip("/").split("/")
        if len(parts) == 3 and parts[0] == "firmware" and parts[2].endswith(".json"):
            try:
                answer = firmware(parts[1], parts[2][:-5])
            except ValueError:
                return self.send_error(400, "bad version")
            if answer is None:
                return self.send_error(404, "no such series")
            return self.reply(answer)
        super().do_GET()

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        self.reply({"code": True, "data": dict(urllib.parse.parse_qsl(body))})

    def reply(self, answer):
        body = json.dumps(answer, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler)
    print("serving", ROOT, "on port", server.server_address[1], flush=True)
    server.serve_forever()
