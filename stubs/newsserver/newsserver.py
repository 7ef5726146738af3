#!/usr/bin/env python3
"""Stand-in for the Usenet provider's news server, which this machine cannot reach.

A small NNTP server (RFC 3977) that serves the articles it keeps in a spool folder, one folder
per group and one file per article number, and stores what is posted there. It answers the
commands a newsreader sends: CAPABILITIES, MODE READER, AUTHINFO USER/PASS (any name and
password; refused once compression is on, as RFC 8054 says), GROUP, LIST [ACTIVE], ARTICLE,
HEAD, BODY, STAT, OVER/XOVER, POST, QUIT, and COMPRESS DEFLATE. It listens on plain NNTP and,
with a certificate, on NNTP over TLS. stubs/newsserver/start.sh starts it the way the program
expects to find it.
"""
import argparse
import os
import re
import socketserver
import ssl
import threading
import zlib


class Spool:
    def __init__(self, root):
        self.root = root
        self.lock = threading.Lock()

    def groups(self):
        return sorted(g for g in os.listdir(self.root) if os.path.isdir(os.path.join(self.root, g)))

    def numbers(self, group):
        return sorted(int(n) for n in os.listdir(os.path.join(self.root, group)) if n.isdigit())

    def read(self, group, number):
        with open(os.path.join(self.root, group, str(number)), "rb") as f:
            return (f.read().replace(b"\r\n", b"\n").split(b"\n\n", 1) + [b""])[:2]

    def find(self, message_id):
        for group in self.groups():
            for number in self.numbers(group):
                if header(self.read(group, number)[0], b"Message-ID") == message_id:
                    return group, number
        return None

    def post(self, article):
        head = article.split(b"\n\n", 1)[0]
        wanted = [g.strip().decode() for g in header(head, b"Newsgroups").split(b",")]
        groups = [g for g in wanted if g in self.groups()]
        if not groups or not header(head, b"Subject"):
            return False
        with self.lock:
            number = max(self.numbers(groups[0]) or [0]) + 1
            with open(os.path.join(self.root, groups[0], str(number)), "wb") as f:
                f.write(article)
        return True


def header(head, name):
    for line in head.split(b"\n"):
        key, _, value = line.partition(b":")
        if key.strip().lower() == name.lower():
            return value.strip()
    return b""


class Session(socketserver.BaseRequestHandler):
    def setup(self):
        if self.server.tls:
            self.request = self.server.tls.wrap_socket(self.request, server_side=True)
        self.buffer = b""
        self.inflater = None
        self.deflater = None
        self.group = None
        self.current = None

    def send(self, data):
        if self.deflater:
            data = self.deflater.compress(data) + self.deflater.flush(zlib.Z_SYNC_FLUSH)
        self.request.sendall(data)

    def reply(self, line):
        self.send(line.encode() + b"\r\n")

    def readline(self):
        while b"\n" not in self.buffer:
            data = self.request.recv(65536)
            if not data:
                return None
            self.buffer += self.inflater.decompress(data) if self.inflater else data
        line, self.buffer = self.buffer.split(b"\n", 1)
        return line.rstrip(b"\r")

    def handle(self):
        self.reply("200 Stand-in news server ready, posting allowed")
        while True:
            line = self.readline()
            if line is None:
                return
            words = line.decode("latin-1").split()
            if not words:
                continue
            verb, args = words[0].upper(), words[1:]
            if verb == "QUIT":
                self.reply("205 Bye")
                return
            handler = getattr(self, "do_" + verb, None)
            if handler:
                handler(args)
            else:
                self.reply("500 Unknown command")

    def do_CAPABILITIES(self, args):
        self.send(b"101 Capability list follows\r\nVERSION 2\r\nREADER\r\nPOST\r\nAUTHINFO USER\r\n"
                  b"OVER\r\nLIST ACTIVE\r\nCOMPRESS DEFLATE\r\n.\r\n")

    def do_MODE(self, args):
        self.reply("200 Posting allowed")

    def do_AUTHINFO(self, args):
        if self.deflater:
            self.reply("502 No login once compression is active")
            return
        kind = args[0].upper() if args else ""
        self.reply({"USER": "381 Password required", "PASS": "281 Authentication accepted"}.get(kind, "501 Syntax error"))

    def do_COMPRESS(self, args):
        if self.deflater or [a.upper() for a in args] != ["DEFLATE"]:
            self.reply("502 Compression not possible")
            return
        self.reply("206 Compression active")
        self.deflater = zlib.compressobj(6, zlib.DEFLATED, -15)
        self.inflater = zlib.decompressobj(-15)
        self.buffer = self.inflater.decompress(self.buffer)

    def do_LIST(self, args):
        if args and args[0].upper() != "ACTIVE":
            self.reply("503 Only LIST ACTIVE is served")
            return
        lines = []
        for group in self.server.spool.groups():
            numbers = self.server.spool.numbers(group) or [0]
            lines.append("%s %d %d y" % (group, max(numbers), min(numbers)))
        self.send(("215 List of newsgroups follows\r\n" + "".join(l + "\r\n" for l in lines) + ".\r\n").encode())

    def do_GROUP(self, args):
        if not args or args[0] not in self.server.spool.groups():
            self.reply("411 No such newsgroup")
            return
        self.group = args[0]
        numbers = self.server.spool.numbers(self.group)
        self.current = numbers[0] if numbers else None
        self.reply("211 %d %d %d %s" % (len(numbers), min(numbers or [0]), max(numbers or [0]), self.group))

    def locate(self, args):
        """Returns (group, number shown, number) of the article the arguments name, or None."""
        if args and args[0].startswith("<"):
            found = self.server.spool.find(args[0].encode())
            if not found:
                self.reply("430 No such article")
                return None
            return found[0], 0, found[1]
        if self.group is None:
            self.reply("412 No newsgroup selected")
            return None
        number = int(args[0]) if args and args[0].isdigit() else self.current
        if number is None:
            self.reply("420 No current article")
            return None
        if number not in self.server.spool.numbers(self.group):
            self.reply("423 No article with that number")
            return None
        self.current = number
        return self.group, number, number

    def article(self, args, code, parts):
        found = self.locate(args)
        if not found:
            return
        group, shown, number = found
        head, body = self.server.spool.read(group, number)
        text = b"\n\n".join(p for p, wanted in zip((head, body), parts) if wanted)
        lines = [b"." + l if l.startswith(b".") else l for l in text.rstrip(b"\n").split(b"\n")]
        status = ("%d %d " % (code, shown)).encode() + header(head, b"Message-ID")
        self.send(status + b"\r\n" + (b"".join(l + b"\r\n" for l in lines) + b".\r\n" if any(parts) else b""))

    def do_ARTICLE(self, args):
        self.article(args, 220, (True, True))

    def do_HEAD(self, args):
        self.article(args, 221, (True, False))

    def do_BODY(self, args):
        self.article(args, 222, (False, True))

    def do_STAT(self, args):
        self.article(args, 223, (False, False))

    def do_OVER(self, args):
        if self.group is None:
            self.reply("412 No newsgroup selected")
            return
        numbers = self.server.spool.numbers(self.group)
        match = re.match(r"^(\d+)(-(\d*))?$", args[0]) if args else None
        if match:
            low = int(match.group(1))
            high = low if not match.group(2) else int(match.group(3) or max(numbers or [0]))
        elif self.current is not None:
            low = high = self.current
        else:
            self.reply("420 No current article")
            return
        lines = []
        for number in (n for n in numbers if low <= n <= high):
            head, body = self.server.spool.read(self.group, number)
            fields = [header(head, name).decode("latin-1") for name in
                      (b"Subject", b"From", b"Date", b"Message-ID", b"References")]
            size = len(head) + len(body) + 2
            lines.append("\t".join([str(number)] + fields + [str(size), str(body.count(b"\n") + 1)]))
        self.send(("224 Overview information follows\r\n" + "".join(l + "\r\n" for l in lines) + ".\r\n").encode("latin-1"))

    do_XOVER = do_OVER

    def do_POST(self, args):
        self.reply("340 Send article to be posted")
        lines = []
        while True:
            line = self.readline()
            if line is None:
                return
            if line == b".":
                break
            lines.append(line[1:] if line.startswith(b"..") else line)
        if self.server.spool.post(b"\n".join(lines) + b"\n"):
            self.reply("240 Article received OK")
        else:
            self.reply("441 Posting failed")


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True

    def __init__(self, address, spool, tls):
        super().__init__(address, Session)
        self.spool = spool
        self.tls = tls


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--host", default="127.0.0.2")
    parser.add_argument("--port", type=int, default=119)
    parser.add_argument("--tls-port", type=int, default=563)
    parser.add_argument("--spool", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "spool"))
    parser.add_argument("--cert", help="certificate and key (PEM) for the TLS port")
    parser.add_argument("--key")
    options = parser.parse_args()
    spool = Spool(options.spool)
    servers = [Server((options.host, options.port), spool, None)]
    if options.cert:
        tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        tls.load_cert_chain(options.cert, options.key)
        servers.append(Server((options.host, options.tls_port), spool, tls))
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == "__main__":
    main()
