#!/usr/bin/env python3
"""Stand-in for the program's update service, which this machine cannot reach.

A small HTTP server that answers the two SOAP 1.1 calls the program's update check makes
(document/literal, namespace http://update.norrinia.com): Ver(app), the latest version of an
application, and DownloadURL(app), the address of each of its update files, '|'-separated. It
keeps one folder per application: the file `version`, read on each call (so it can be changed
while the server runs), and the update files, which it serves at /files/<app>/<name>.
stubs/updateservice/start.sh starts it where the program's config points.
"""
import argparse
import os
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import quote, unquote
from xml.sax.saxutils import escape

NS = "http://update.norrinia.com"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s'
            '</soap:Body></soap:Envelope>')


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    root = "."

    def app_folder(self, app):
        folder = os.path.join(self.root, app or "")
        if not app or app.startswith(".") or os.path.basename(app) != app or not os.path.isdir(folder):
            raise LookupError("Unknown application: %s" % app)
        return folder

    def Ver(self, app):
        with open(os.path.join(self.app_folder(app), "version")) as f:
            return f.read().strip()

    def DownloadURL(self, app):
        folder = self.app_folder(app)
        names = sorted(n for n in os.listdir(folder) if n != "version")
        return "|".join("http://%s/files/%s/%s" % (self.headers["Host"], quote(app), quote(n))
                        for n in names)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            call = ET.fromstring(body).find("{%s}Body" % SOAP)[0]
        except (ET.ParseError, TypeError, IndexError):
            return self.reply(500, self.fault("soap:Client", "Not a SOAP 1.1 request"))
        name = call.tag.replace("{%s}" % NS, "")
        action = (self.headers.get("SOAPAction") or "").strip('"')
        if name not in ("Ver", "DownloadURL") or action != "%s/%s" % (NS, name):
            return self.reply(500, self.fault("soap:Client", "Unknown operation: %s" % action))
        try:
            result = getattr(self, name)(call.findtext("{%s}app" % NS))
        except (LookupError, OSError) as e:
            return self.reply(500, self.fault("soap:Server", str(e)))
        self.reply(200, '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
                   % (name, NS, name, escape(result), name, name))

    def fault(self, code, text):
        return ("<soap:Fault><faultcode>%s</faultcode><faultstring>%s</faultstring><detail />"
                "</soap:Fault>" % (code, escape(text)))

    def reply(self, status, inner):
        data = (ENVELOPE % (SOAP, inner)).encode()
        self.send(status, "text/xml; charset=utf-8", data)

    def send(self, status, kind, data):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        parts = [unquote(p) for p in self.path.split("?")[0].split("/")]
        try:
            if len(parts) != 4 or parts[1] != "files" or parts[3] in ("", "version") \
                    or parts[3].startswith(".") or "/" in parts[3]:
                raise LookupError(self.path)
            with open(os.path.join(self.app_folder(parts[2]), parts[3]), "rb") as f:
                data = f.read()
        except (LookupError, OSError):
            return self.send(404, "text/plain", b"Not found\n")
        self.send(200, "application/octet-stream", data)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=8731)
    parser.add_argument("--root", required=True, help="one folder per application")
    args = parser.parse_args()
    Handler.root = args.root
    ThreadingHTTPServer((args.host, args.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
