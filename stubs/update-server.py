#!/usr/bin/env python3
"""Stand-in for the update server that ElveBex asks for its newest version and translations date.

The program requests the fixed URL of UpdateCheckerArgument (http://updates.example/...), which
can't be had here. This small server serves the files of a folder over HTTP on 127.0.0.1 and
answers the proxy form of a request (GET http://host/path HTTP/1.1) as well as the plain one:
the path of the URL names the file under the folder. Start the program with
http_proxy=http://127.0.0.1:PORT (Mono honours it) and it gets the file that its user put at
FOLDER/elvebex/elvebex-version.txt: a version line such as 1.2.3.4 and a yyyyMMdd date line.

usage: update-server.py FOLDER [PORT]   (port 8080 when none is given)
"""
import http.server
import os
import sys
import urllib.parse

FOLDER = os.path.abspath(sys.argv[1])
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8080


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        file = os.path.normpath(os.path.join(FOLDER, path.lstrip('/')))
        if not file.startswith(FOLDER + os.sep) or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, 'rb') as stream:
            body = stream.read()
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.HTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
