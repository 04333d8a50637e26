#!/usr/bin/env python3
"""Stand-in for the vendor's update server, which can't be had here.

Answers every GET or POST with the newest version, message and download URL it was started with,
as JSON {"version": ..., "message": ..., "url": ...}. It listens on 127.0.0.1 only; the program
reaches it through http_proxy=http://127.0.0.1:PORT.

Usage: python3 stubs/update_server.py PORT VERSION MESSAGE URL
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, version, message, url = sys.argv[1:5]
reply = json.dumps({"version": version, "message": message, "url": url}).encode()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    do_POST = do_GET


HTTPServer(("127.0.0.1", int(port)), Handler).serve_forever()
