#!/usr/bin/env python3
"""Stand-in for the KNX/DMX gateway device (XPort Pro with gateway controller); not the device.

It serves, on one address (default 127.0.0.1), the four channels the program uses:
  HTTP  :80    GET /remote/gateway.php?data=HEX  gateway frames (ETTGwProtocol), reply body = HEX;
               GET of any other path: the files uploaded below ROOT/http, read-only (/ -> /remote/)
  FTP   :21    STOR/RETR/LIST/DELE below ROOT (any user/password), plus the XCR upload of
  TCP   :20    xport_pro.xcr (ALBEZOXcrRequest: STOR without PASV, data comes in on port 20)
  UDP   :30718 discovery query 00 00 00 F6 -> 30-byte reply 00 00 00 F7 (XPort Pro "E5")
Frame text: every byte as two uppercase hex digits, no checksum byte.
Files it writes in ROOT: project.bin (image at DownloadEnd 0x07), firmware.txt (pages at
DownloadFwEnd 0x37), frames.txt (each request frame as hex, one per line).

usage: python3 gateway_standin.py [ADDR] [ROOT] [--version 0A01] [--bcast ADDR ...]
  --bcast: also take discovery queries sent to these broadcast addresses (only inside a netns).
Prints "READY" on stdout once all ports listen.
"""
import argparse, os, queue, re, socket, socketserver, sys, threading, time
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

PAGE_SIZE, ERASED = 256, 0xFF
ACK = bytes([0xFF, 0x06])
MAC = bytes([0x02, 0x00, 0x00, 0x47, 0x57, 0x01])
XCR = """<?xml version="1.0" standalone="yes"?>
<configrecord version="0.1.0.1">
  <configgroup name="interface" instance="eth0">
    <configitem name="bootp"><value>disable</value></configitem>
    <configitem name="dhcp"><value>disable</value></configitem>
    <configitem name="hostname"><value>DMXGateway</value></configitem>
    <configitem name="ip address"><value>192.0.2.100/24</value></configitem>
    <configitem name="default gateway"><value>192.0.2.1</value></configitem>
  </configgroup>
</configrecord>
"""


class Gateway:
    """Gateway controller: project memory (16-bit addresses) and firmware flash pages."""

    def __init__(self, root, version):
        self.root, self.version, self.lock = root, version, threading.Lock()
        self.project, self.ram, self.pages = {}, {}, {}

    def write(self, name, data):
        with open(os.path.join(self.root, name), "wb") as f:
            f.write(data)

    def frame(self, rx):
        with self.lock:
            with open(os.path.join(self.root, "frames.txt"), "a") as f:
                f.write(rx.hex().upper() + "\n")
            try:
                return self.handle(rx[0], rx[1:])
            except Exception as e:
                return ("ERR %s" % e).encode("ascii")

    @staticmethod
    def store(mem, d, width):     # address (width bytes, big-endian), then the data bytes
        a = int.from_bytes(d[:width], "big")
        mem.update((a + i, b) for i, b in enumerate(d[width:]))
        return ACK

    def handle(self, fn, d):
        if fn == 0x01:
            return bytes([0x81, self.version >> 8, self.version & 0xFF])
        if fn == 0x05:
            self.project.clear()
            return ACK
        if fn == 0x06 and len(d) > 2:
            return self.store(self.project, d, 2)
        if fn == 0x07:
            size = max(self.project) + 1 if self.project else 0
            image = bytes(self.project.get(i, ERASED) for i in range(size))
            self.write("project.bin", image)
            return bytes([0x87]) + (sum(image) & 0xFFFF).to_bytes(2, "big")
        if fn == 0x08:
            return ACK
        if fn == 0x30:
            return bytes([0xB0]) + PAGE_SIZE.to_bytes(4, "big")
        if fn == 0x31:
            return bytes([0xB1, ERASED])
        if fn in (0x32, 0x34) and len(d) == 4:     # page erase; page write copies the RAM page
            a = int.from_bytes(d, "big")
            self.pages[a] = bytes(self.ram.get(a + i, ERASED) if fn == 0x34 else ERASED for i in range(PAGE_SIZE))
            return ACK
        if fn == 0x35:
            self.ram.clear()
            self.pages.clear()
            return ACK
        if fn == 0x36 and len(d) > 4:
            return self.store(self.ram, d, 4)
        if fn == 0x37:
            lines = ["%08X %s\n" % (a, self.pages[a].hex().upper()) for a in sorted(self.pages)]
            self.write("firmware.txt", "".join(lines).encode("ascii"))
            return bytes([0xB7]) + (sum(sum(p) for p in self.pages.values()) & 0xFFFF).to_bytes(2, "big")
        raise ValueError("unknown frame 0x%02X len %d" % (fn, len(d) + 1))


def http_handler(gw, root):
    class Handler(SimpleHTTPRequestHandler):
        def __init__(self, *args, **kwargs):     # the web root is the FTP folder http (index.html in http/remote)
            super().__init__(*args, directory=os.path.join(root, "http"), **kwargs)

        def do_GET(self):
            url = urlparse(self.path)
            if url.path != "/remote/gateway.php":
                return super().do_GET()
            data = parse_qs(url.query).get("data", [""])[0]
            try:
                rx = bytes.fromhex(data)
                body = gw.frame(rx).hex().upper() if url.path == "/remote/gateway.php" and rx else "NAK no frame"
            except ValueError:
                body = "NAK bad hex"
            raw = body.encode("ascii")
            self.send_response(200)
            self.send_header("Content-Type", "text/plain; charset=utf-8")
            self.send_header("Content-Length", str(len(raw)))
            self.end_headers()
            self.wfile.write(raw)

        def list_directory(self, path):          # no listings; the program's link http://<ip> opens the page
            if self.path.split("?")[0] != "/":
                return self.send_error(404)
            self.send_response(302)
            self.send_header("Location", "/remote/")
            self.send_header("Content-Length", "0")
            self.end_headers()

        def log_message(self, fmt, *args):
            print("HTTP " + fmt % args, flush=True)
    return Handler


class Ftp(socketserver.StreamRequestHandler):
    """The FTP commands FtpWebRequest/WebClient send, plus ALBEZOXcrRequest's hand-driven STOR."""

    def reply(self, text):
        print("FTP > " + text, flush=True)
        self.request.sendall((text + "\r\n").encode("utf-8"))

    def path(self, arg):
        p = os.path.normpath(os.path.join(self.cwd, arg or "."))
        return "/" + p.lstrip("/"), os.path.join(self.server.root, p.lstrip("/"))

    def data_conn(self):
        if self.pasv is None:
            return None
        try:
            self.pasv.settimeout(10)
            return self.pasv.accept()[0]
        finally:
            self.pasv.close()
            self.pasv = None

    def handle(self):
        self.cwd, self.pasv, self.user, self.logged = "/", None, None, False
        self.reply("220 Gateway stand-in FTP ready")
        buf = b""
        while True:
            while b"\n" not in buf and buf.strip().upper() != b"QUIT":   # QUIT may come without CRLF
                chunk = self.request.recv(1024)
                if not chunk:
                    return
                buf += chunk
            line, _, buf = buf.partition(b"\n")
            line = line.decode("utf-8", "replace").strip()
            print("FTP < " + line, flush=True)
            cmd, _, arg = line.partition(" ")
            if not self.command(cmd.upper(), arg):
                return

    def command(self, cmd, arg):
        if cmd == "QUIT":
            self.reply("221 Goodbye")
            return False
        if cmd == "USER":
            self.user = arg
            self.reply("331 Password required")
        elif cmd == "PASS":
            self.logged = self.user is not None
            self.reply("230 User logged in" if self.logged else "503 Login with USER first")
        elif cmd in ("SYST", "FEAT", "NOOP", "OPTS", "TYPE"):
            self.reply({"SYST": "215 UNIX Type: L8", "FEAT": "211 End"}.get(cmd, "200 OK"))
        elif not self.logged:
            self.reply("530 Not logged in")
        elif cmd == "PWD":
            self.reply('257 "%s" is current directory' % self.cwd)
        elif cmd in ("CWD", "CDUP"):
            p, fs = self.path(".." if cmd == "CDUP" else arg)
            if os.path.isdir(fs):
                self.cwd = p
                self.reply("250 Directory changed")
            else:
                self.reply("550 No such directory")
        elif cmd in ("PASV", "EPSV"):
            self.pasv = socket.socket()
            self.pasv.bind((self.server.server_address[0], 0))
            self.pasv.listen(1)
            h, port = self.pasv.getsockname()
            self.reply("229 Entering Extended Passive Mode (|||%d|)" % port if cmd == "EPSV" else
                       "227 Entering Passive Mode (%s,%d,%d)" % (h.replace(".", ","), port >> 8, port & 0xFF))
        elif cmd == "SIZE":
            fs = self.path(arg)[1]
            self.reply("213 %d" % os.path.getsize(fs) if os.path.isfile(fs) else "550 No such file")
        elif cmd == "DELE":
            fs = self.path(arg)[1]
            if os.path.isfile(fs):
                os.remove(fs)
                self.reply("250 File deleted")
            else:
                self.reply("550 No such file")
        elif cmd in ("RETR", "LIST", "NLST"):
            fs = self.path("" if arg.startswith("-") else arg)[1]
            if cmd == "RETR" and not os.path.isfile(fs) or cmd != "RETR" and not os.path.exists(fs):
                self.reply("550 No such file or directory")
                return True
            if cmd == "RETR":
                with open(fs, "rb") as f:
                    data = f.read()
            else:
                names = sorted(os.listdir(fs)) if os.path.isdir(fs) else [os.path.basename(fs)]
                base = fs if os.path.isdir(fs) else os.path.dirname(fs)
                data = "".join((self.list_line(os.path.join(base, n), n) if cmd == "LIST" else n) + "\r\n"
                               for n in names).encode("utf-8")
            conn = self.data_conn()
            if conn is None:
                self.reply("425 Use PASV first")
                return True
            self.reply("150 Opening data connection")
            with conn:
                conn.sendall(data)
            self.reply("226 Transfer complete")
        elif cmd == "STOR":
            fs = self.path(arg)[1]
            xcr = self.pasv is None and os.path.basename(fs) == "xport_pro.xcr"
            try:
                conn = self.server.port20.get(timeout=5) if xcr else self.data_conn()
            except queue.Empty:
                conn = None
            if conn is None:
                self.reply("425 No data connection")
                return True
            self.reply("150 Ready to take file")
            data = b""
            with conn:
                conn.settimeout(30)
                while True:
                    chunk = conn.recv(65536)
                    if not chunk:
                        break
                    if xcr and not data:
                        self.reply("150 Accepting XML configuration file for upload")
                    data += chunk
            os.makedirs(os.path.dirname(fs), exist_ok=True)
            with open(fs, "wb") as f:
                f.write(cidr(data) if xcr else data)
            if not xcr:
                self.reply("226 Transfer complete")
        else:
            self.reply("502 Command not implemented")
        return True

    @staticmethod
    def list_line(fs, name):
        st = os.stat(fs)
        kind = "drwxr-xr-x" if os.path.isdir(fs) else "-rw-r--r--"
        return "%s 1 ftp ftp %10d %s %s" % (kind, st.st_size, time.strftime("%b %d %H:%M", time.gmtime(st.st_mtime)), name)


def cidr(xcr):
    """As the XPort keeps it: an "ip address" uploaded as "a.b.c.d m.m.m.m" is stored as "a.b.c.d/n"."""
    return re.sub(rb'(name="ip address"><value>[0-9.]+) ([0-9.]+)(?=</value>)', lambda m: b"%s/%d" % (
        m.group(1), sum(bin(int(b)).count("1") for b in m.group(2).split(b"."))), xcr)


class FtpServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = daemon_threads = True


class HttpServer(ThreadingHTTPServer):
    daemon_threads = True

    def server_bind(self):   # without HTTPServer's name lookup, which stalls inside a netns
        socketserver.TCPServer.server_bind(self)
        self.server_name, self.server_port = self.server_address[:2]


def accept_port20(sock, q):
    while True:
        q.put(sock.accept()[0])


def discovery(sock, listener):
    # bytes 6,7: XPort firmware version (shown "7.6" as b[7].b[6]), 8,9: product "E5" = XPort Pro
    reply = bytes([0, 0, 0, 0xF7, 0, 0, 6, 7]) + b"E5" + bytes(14) + MAC
    while True:
        data, peer = listener.recvfrom(64)
        if data[:4] == bytes([0, 0, 0, 0xF6]):
            print("UDP query from %s:%d" % peer, flush=True)
            sock.sendto(reply, peer)    # from ADDR, so the program sees ADDR as the gateway


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the KNX/DMX gateway device.")
    ap.add_argument("addr", nargs="?", default="127.0.0.1")
    ap.add_argument("root", nargs="?", default=os.path.join(os.getcwd(), "gwroot"))
    ap.add_argument("--version", default="0A01", help="gateway controller version, 4 hex digits")
    ap.add_argument("--bcast", nargs="*", default=[], help="broadcast addresses for discovery (netns only)")
    a = ap.parse_args()
    root = os.path.abspath(a.root)
    for d in ("http/remote", "http/data"):
        os.makedirs(os.path.join(root, d), exist_ok=True)
    if not os.path.exists(os.path.join(root, "xport_pro.xcr")):
        with open(os.path.join(root, "xport_pro.xcr"), "w") as f:
            f.write(XCR)
    version = int(a.version, 16)
    gw = Gateway(root, version)

    http = HttpServer((a.addr, 80), http_handler(gw, root))
    ftp = FtpServer((a.addr, 21), Ftp)
    ftp.root, ftp.port20 = root, queue.Queue()
    p20 = socket.socket()
    p20.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    p20.bind((a.addr, 20))
    p20.listen(5)
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.bind((a.addr, 30718))
    extra = []
    for b in a.bcast:
        s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
        s.bind((b, 30718))
        extra.append(s)
    threads = [(http.serve_forever,), (ftp.serve_forever,), (accept_port20, p20, ftp.port20)]
    threads += [(discovery, udp, s) for s in [udp] + extra]
    for t in threads:
        threading.Thread(target=t[0], args=t[1:], daemon=True).start()
    print("READY %s root=%s" % (a.addr, root), flush=True)
    try:
        threading.Event().wait()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
