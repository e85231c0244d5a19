#!/usr/bin/env python3
"""Stand-in for the feature service, which these machines cannot reach.

A small HTTP server on 127.0.0.1. WinRoboCopy's requests for services.example reach it as a proxy
(http_proxy=http://127.0.0.1:PORT). It answers Feature.aspx?m=feature|option|currentversion and the
m=exceptionReport POST with {"Success":true}, any other m with {"Success":false}, and records each
request it got as a JSON line (method, path, query, form) in the record file.

Usage: featureservice.py PORT RECORD_FILE
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

KNOWN = {'feature', 'option', 'currentversion', 'exceptionReport'}


class Handler(BaseHTTPRequestHandler):
    def answer(self, form):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        with open(self.server.record, 'a') as record:
            record.write(json.dumps({'method': self.command, 'path': url.path, 'query': query, 'form': form}) + '\n')
        body = json.dumps({'Success': query.get('m') in KNOWN}).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer({})

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('ascii', 'replace')
        self.answer({k: v[0] for k, v in parse_qs(data, keep_blank_values=True).items()})

    def log_message(self, *args):
        pass


server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
server.record = sys.argv[2]
server.serve_forever()
