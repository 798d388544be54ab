#!/usr/bin/env python3
"""Stand-in for the pager device (the device is not rebuilt here).

It serves the files of a folder as the pager's file system over the framing that
ValnoLiaU3's GeneralProtocol / HighDeviceProtocol / LowDeviceProtocol write, on TCP,
and answers the UDP debug commands of LogExtraction's UdpClient.

Packet: 12-byte header, then the body.
  [0] version/flags (0x08: CRC used)   [1..3] opcode   [4..5] sequence, high byte first
  [6..7] body length without its CRC, high byte first   [8..9] acknowledged sequence
  [10] packet type << 4 | state   [11] sum of bytes 0..10 (low 8 bits)
  body: section id (2 bytes, echoed from the request) + data + CRC-CCITT (reflected 0x8408,
  initial 0, low byte first) of everything before it.
Types: 0 data (Continue/Complete), 1 request, 2 response, 4 ACK, 5 NAK.
The high protocol gets an ACK before each response; the low one (its handshake has a 3-byte
body) gets the response alone and, when the pager has a password, must send it first.

UDP (port 32770): {0x01, command[, days kept, days deleted]} is answered "OK"; other
packets (the client's keep-alive) get no answer.

Usage: pager.py FOLDER [--host 127.0.0.1] [--port 32769] [--password PW] [--serial ...]
"""
import argparse, os, socket, socketserver, struct, sys, threading

HANDSHAKE, BYE = b"\x00\x00\x00", b"\x00\xff\xff"
PASSWORD, PASSWORD_WRITE = b"\x01\x00\x30", b"\x01\x00\x31"
DATETIME, REBOOT = b"\x01\x02\x01", b"\x01\x02\x02"
READFILE, DELETEFILE = b"\x02\x00\x01", b"\x02\x00\x02"
CONTINUE, COMPLETE, PASSWORD_OP = b"\x00\x20\x00", b"\x00\x20\x01", b"\x00\x20\x04"
DATA, REQUEST, RESPONSE, ACK, NAK = 0, 1, 2, 4, 5
OK, LOCKED, FAILED = 0x00, 0x04, 0xFF
CHUNK = 2048


def crc(data):
    value = 0
    for byte in data:
        value ^= byte
        for _ in range(8):
            value = (value >> 1) ^ 0x8408 if value & 1 else value >> 1
    return struct.pack("<H", value)


def log(text):
    print(text, flush=True)


class Pager(socketserver.BaseRequestHandler):
    def setup(self):
        self.seq = 0
        self.low = False
        self.unlocked = opts.password is None
        self.tries = 3
        self.pending = None

    def recv(self, n):
        data = b""
        while len(data) < n:
            part = self.request.recv(n - len(data))
            if not part:
                raise EOFError
            data += part
        return data

    def send(self, opcode, ptype, ack=0, body=None, state=0):
        self.seq = self.seq % 0xFFFF + 1
        body = body or b""
        head = bytes([0x08]) + opcode + struct.pack(">HH", self.seq, len(body))
        head += struct.pack("<H", ack) + bytes([ptype << 4 | state])
        head += bytes([sum(head) & 0xFF])
        self.request.sendall(head + (body + crc(body) if body else b""))

    def handle(self):
        try:
            while True:
                head = self.recv(12)
                length = struct.unpack(">H", head[6:8])[0]
                body = self.recv(length + 2) if length else b""
                if sum(head[:11]) & 0xFF != head[11] or (body and crc(body[:-2]) != body[-2:]):
                    self.send(head[1:4], NAK, state=1 if sum(head[:11]) & 0xFF != head[11] else 2)
                elif head[10] >> 4 in (REQUEST, DATA):
                    self.command(head[1:4], struct.unpack(">H", head[4:6])[0], body[:-2])
        except (EOFError, ConnectionError):
            pass

    def reply(self, opcode, seq, payload, section=b""):
        """The response, after an ACK for the high protocol."""
        if not self.low:
            self.send(opcode, ACK, seq)
        self.send(opcode, RESPONSE, seq, section + payload)

    def command(self, opcode, seq, content):
        if opcode == HANDSHAKE:
            self.low = len(content) == 3
            log("handshake " + ("low" if self.low else "high"))
            if self.low:
                self.send(opcode, RESPONSE, seq, struct.pack(">HB", 3, 1 << 4 | 0) + identity())
            else:
                self.reply(opcode, seq, bytes([3, 1, content[2], 1]) + identity())
        elif opcode == BYE:
            log("bye")
            self.unlocked = opts.password is None
            self.send(opcode, RESPONSE, seq)
        elif opcode == DATETIME:
            zone = content[3:3 + content[2]].decode()
            clock = content[3 + content[2]:].decode()
            log("datetime %s %s" % (clock, zone))
            self.reply(opcode, seq, bytes([OK]))
        elif opcode == REBOOT:
            log("reboot in %d ms" % struct.unpack(">h", content)[0])
            self.reply(opcode, seq, bytes([OK]))
        elif opcode in (PASSWORD, PASSWORD_WRITE):
            right = content[6:] == (opts.password or "").encode()
            self.unlocked = self.unlocked or right
            log("password " + ("right" if right else "wrong"))
            self.reply(opcode, seq, bytes([1 if right else 0]), content[:2])
        elif opcode == READFILE:
            self.read_file(opcode, seq, content[:2], content[2:].decode())
        elif opcode == DELETEFILE:
            path = local(content[2:].decode())
            done = self.unlocked and os.path.isfile(path)
            if done:
                os.remove(path)
            log("delete %s %s" % (content[2:].decode(), "done" if done else "failed"))
            if self.low and not done:
                self.send(opcode, NAK, seq)
            else:
                self.reply(opcode, seq, bytes([OK if done else FAILED]), content[:2])
        elif opcode == PASSWORD_OP and self.pending:
            self.password(seq, content)
        elif opcode not in (CONTINUE, COMPLETE):
            self.reply(opcode, seq, bytes([FAILED]), content[:2])

    def read_file(self, opcode, seq, section, name):
        path = local(name)
        if not os.path.isfile(path):
            log("read %s missing" % name)
            self.reply(opcode, seq, struct.pack(">BI", FAILED, 0), section)
            return
        with open(path, "rb") as f:
            data = f.read()
        log("read %s %d bytes" % (name, len(data)))
        locked = not self.unlocked
        self.reply(opcode, seq, struct.pack(">BI", LOCKED if locked else OK, len(data)), section)
        self.pending = (section, data) if locked and self.low else None
        if not locked:
            self.stream(seq, section, data)

    def password(self, seq, content):
        section, data = self.pending
        if content[2:] == (opts.password or "").encode():
            log("password right")
            self.unlocked, self.pending = True, None
            self.stream(seq, section, data)
        else:
            self.tries = max(self.tries - 1, 0)
            log("password wrong")
            self.send(PASSWORD_OP, DATA, seq, section + bytes([self.tries]))

    def stream(self, seq, section, data):
        for i in range(0, len(data), CHUNK):
            self.send(CONTINUE, DATA, seq, section + data[i:i + CHUNK])
        self.send(COMPLETE, DATA, seq, section)


def local(name):
    return os.path.join(opts.folder, name.lstrip("/"))


def field(text):
    data = text.encode() + b"\0"
    return struct.pack(">I", len(data)) + data


def identity():
    return (field(opts.model.ljust(40) + opts.serial.ljust(16)) + field(opts.password or "")
            + field(opts.radio) + b"\x00\x00" + field("20180101") + field(opts.version)
            + field("HW1.0") + field("") + struct.pack(">I", 0))


def debug_commands():
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.bind((opts.host, 32770))
    while True:
        data, peer = udp.recvfrom(64)
        if len(data) >= 2 and data[0] == 0x01:
            log("debug command %d %s" % (data[1], list(data[2:])))
            udp.sendto(b"OK", peer)


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description="Pager stand-in")
    parser.add_argument("folder", help="folder served as the pager's file system")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=32769)
    parser.add_argument("--password")
    parser.add_argument("--model", default="G1-0001")
    parser.add_argument("--serial", default="AG00000001")
    parser.add_argument("--radio", default="1000001")
    parser.add_argument("--version", default="V1.30:0001:01:1")
    opts = parser.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    server = socketserver.ThreadingTCPServer((opts.host, opts.port), Pager)
    threading.Thread(target=debug_commands, daemon=True).start()
    log("pager listening on %s:%d" % (opts.host, opts.port))
    server.serve_forever()
