#!/usr/bin/env python3
"""Stand-in for the TCD data logger: a Modbus RTU slave (function codes 3, 6 and 16 with the
CRC-16 of the RTU frame, an exception reply for any other function) on one end of a socat pty
pair whose other end is a /dev/ttyUSB* link, the name Mono lists as a serial port. The holding
registers start from the ADDR=VALUE pairs of the command line (0 elsewhere) and keep what is
written. A line that starts with '$' is printed and not answered. While it runs, a
/dev/serial/by-id link names the port as the USB serial device of the logger.

usage: logger.py [--port /dev/ttyUSB0] [--by-id NAME] ADDR=VALUE ...   (as root)
"""
import argparse, os, select, signal, subprocess, sys, time, tty

parser = argparse.ArgumentParser()
parser.add_argument('--port', default='/dev/ttyUSB0')
parser.add_argument('--by-id', default='usb-LANNOTRA_TCD_Data_Logger_0001-if00')
parser.add_argument('--slave', type=int, default=1)
parser.add_argument('registers', nargs='*')
args = parser.parse_args()
registers = {}
for pair in args.registers:
    address, value = pair.split('=')
    registers[int(address, 0)] = int(value, 0) & 0xFFFF


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def frame(body):
    crc = crc16(body)
    return body + bytes([crc & 0xFF, crc >> 8])


def answer(request):
    """The reply to one RTU request, or None when it is not for this slave or its CRC is bad."""
    if len(request) < 4 or request[0] != args.slave or crc16(request[:-2]) != request[-2] | request[-1] << 8:
        return None
    function = request[1]
    start = request[2] << 8 | request[3]
    if function == 3:
        count = request[4] << 8 | request[5]
        data = b''.join(registers.get(start + i, 0).to_bytes(2, 'big') for i in range(count))
        return frame(bytes([args.slave, 3, len(data)]) + data)
    if function == 6:
        registers[start] = request[4] << 8 | request[5]
        return frame(request[:6])
    if function == 16:
        count = request[4] << 8 | request[5]
        for i in range(count):
            registers[start + i] = request[7 + 2 * i] << 8 | request[8 + 2 * i]
        return frame(request[:6])
    return frame(bytes([args.slave, function | 0x80, 1]))


link = os.path.join('/dev/serial/by-id', args.by_id)
inner = '/tmp/tcd-logger-%d' % os.getpid()
socat = subprocess.Popen(['socat', 'PTY,link=%s,rawer' % args.port, 'PTY,link=%s,rawer' % inner])


def stop(*_):
    if os.path.islink(link):
        os.remove(link)
    socat.terminate()
    sys.exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)
while not (os.path.exists(inner) and os.path.exists(args.port)):
    time.sleep(0.05)
fd = os.open(inner, os.O_RDWR | os.O_NOCTTY)
tty.setraw(fd)
os.makedirs('/dev/serial/by-id', exist_ok=True)
if os.path.islink(link):
    os.remove(link)
os.symlink(os.path.relpath(args.port, '/dev/serial/by-id'), link)
print('logger on %s as %s' % (args.port, link), flush=True)

# An RTU frame ends with a pause in the bytes; a '$' command ends with '\r'.
pending = b''
while True:
    readable, _, _ = select.select([fd], [], [], 0.02)
    if readable:
        pending += os.read(fd, 256)
        if not pending.startswith(b'$') or not pending.endswith(b'\r'):
            continue
    if not pending:
        continue
    if pending.startswith(b'$'):
        print(pending.decode('ascii', 'replace').rstrip('\r'), flush=True)
    else:
        reply = answer(pending)
        if reply:
            os.write(fd, reply)
    pending = b''
