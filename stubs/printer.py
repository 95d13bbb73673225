#!/usr/bin/env python3
"""Stand-in for the thermal printer (a device): opens the printer end of a pty pair made by socat,
answers the printer commands from its own state and writes one line per command it handled to
its log. Usage: printer.py PTY LOGFILE"""
import os
import sys
import termios
import tty

ESC_SELFTEST = bytes([0x1D, 0x28, 0x41, 0x02, 0x00, 0x00, 0x02])


class Printer:
    def __init__(self, log):
        self.log = log
        self.journey = 10000          # print counter, grows with each page or label
        self.version = bytes([1, 2, 3])
        self.produce = b"KM2017-17050123\0\0"
        self.id = "ID0001"
        self.sn = "SN0001"
        self.protocol = 0             # 1 = ESC, 0 = TSC
        self.learn_flag = 1
        self.settings = {}

    def note(self, text):
        self.log.write(text + "\n")
        self.log.flush()

    def page(self):
        self.journey += 100

    def handle(self, line):
        """Handles one line; returns the reply bytes."""
        text = line.decode("gbk", "replace")
        replies = {
            "ZZZGETJOURNEY": lambda: self.journey.to_bytes(4, "big"),
            "ZZZGETVERSION": lambda: self.version,
            "ZZZGETDATE": lambda: self.produce,
            "ZZZGETPROTOCOL": lambda: bytes([self.protocol]),
            "ZZZGETID": lambda: self.id.encode(),
            "ZZZGETSN": lambda: self.sn.encode(),
        }
        if text in replies:
            self.note(text)
            return replies[text]()
        for name, value in (("ZZZSETPROTOCOL", "protocol"), ("ZZZSETID", "id"), ("ZZZSETSN", "sn"),
                            ("ZZZSETSPEED", "speed"), ("ZZZSETDENSITY", "density"), ("ZZZSETLABEL", "label")):
            if text.startswith(name):
                arg = text[len(name):]
                if value == "protocol":
                    self.protocol = int(arg)
                elif value in ("id", "sn"):
                    setattr(self, value, arg)
                else:
                    self.settings[value] = arg
                self.note(text)
                return b""
        if text == "ZZZCLSLEARN":
            self.learn_flag = 0
        elif text == "ZZZLEARN":
            self.learn_flag = 1
        elif text in ("SELFTEST", "PRINT 1"):
            self.page()
        elif not (text == "ZZZDFUMODE" or text == "CLS" or text.startswith("TEXT ")):
            text = "ESC TEXT " + text
            self.page()
        self.note(text)
        return b""


def main():
    fd = os.open(sys.argv[1], os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)
    attrs = termios.tcgetattr(fd)
    attrs[3] &= ~termios.ECHO
    termios.tcsetattr(fd, termios.TCSANOW, attrs)
    printer = Printer(open(sys.argv[2], "a", encoding="utf-8"))
    buffer = b""
    while True:
        data = os.read(fd, 4096)
        if not data:
            break
        buffer += data
        while buffer:
            buffer = buffer.lstrip(b"\r\n")
            if buffer.startswith(ESC_SELFTEST):
                buffer = buffer[len(ESC_SELFTEST):]
                printer.page()
                printer.note("ESC SELFTEST")
                continue
            end = min([i for i in (buffer.find(b"\n"), buffer.find(b"\r")) if i != -1], default=-1)
            if end == -1:
                break
            reply = printer.handle(buffer[:end])
            buffer = buffer[end:]
            if reply:
                os.write(fd, reply)


if __name__ == "__main__":
    main()
