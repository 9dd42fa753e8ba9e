#!/usr/bin/env python3
"""Stand-in for the DalleVia controller, not its firmware: a Modbus RTU slave on a pseudo-terminal,
linked under the /dev/ttyUSB* name given, that the program opens as its serial port. It holds the
holding and input registers the program uses and computes its answers from the 1-Wire bus described
in a data file (bus.json) and from what is written to it.
Usage: device.py LINK BUS_FILE"""
import json
import os
import select
import signal
import struct
import sys
import tty

ERROR_READ_DATA_ERROR = -30003  # ParameterModel.ERROR_READ_DATA_ERROR: a saved code that is not on the bus
EMPTY = b'\xff' * 8


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def to_regs(data):
    data = data + b'\0' * (len(data) % 2)
    return list(struct.unpack('>%dH' % (len(data) // 2), data))


def text_regs(text, size):
    return to_regs(text.encode('cp1250')[:size].ljust(size, b'\0'))


def hundredths(value):
    return round(value * 100) & 0xFFFF


class Device:
    def __init__(self, bus):
        self.bus = {bytes.fromhex(s['rom']): s for s in bus['sensors']}
        self.firmware = round(bus['firmware'] * 100)
        self.wifi = bus['wifi']
        self.holding = [0] * 1500
        for reg, value in {1: 135, 3: 5, 5: 1, 7: 1, 8: 1, 11: 1}.items():  # default settings
            self.holding[reg] = value
        self.holding[100:260] = [0xFFFF] * 160  # no sensors saved
        self.found = []

    def write(self, start, values):
        self.holding[start:start + len(values)] = values
        if start == 9:  # search the 1-Wire bus
            self.found = list(self.bus)[:40]

    def values(self, sensor):
        """temperature, humidity and pressure registers of a sensor (None: not on the bus)"""
        if sensor is None:
            return [ERROR_READ_DATA_ERROR & 0xFFFF] * 3
        return [hundredths(sensor.get(key, 0)) for key in ('temperature', 'humidity', 'pressure')]

    def inputs(self):
        regs = [0] * 1064
        regs[0] = len(self.found)
        regs[5] = self.firmware
        relays = self.holding[15] | self.holding[16] << 16 | self.holding[17] << 32
        exceeded = 0
        for n in range(40):
            code = struct.pack('>4H', *self.holding[100 + 4 * n:104 + 4 * n])
            sensor = self.bus.get(code)
            regs[10 + n], regs[500 + n], regs[700 + n] = self.values(sensor)
            on = struct.unpack('>h', struct.pack('>H', self.holding[1100 + n]))[0]
            if relays >> n & 1 and sensor is not None and round(sensor['temperature'] * 100) >= on:
                exceeded |= 1 << n
            found = self.found[n] if n < len(self.found) else EMPTY
            regs[100 + 4 * n:104 + 4 * n] = to_regs(found)
            regs[400 + n], regs[600 + n], regs[800 + n] = self.values(self.bus.get(found)) if found != EMPTY else [0, 0, 0]
        regs[2:5] = [exceeded & 0xFFFF, exceeded >> 16 & 0xFFFF, exceeded >> 32]
        regs[1000:1064] = self.wifi_status()
        return regs

    def wifi_status(self):
        active = self.holding[1000] & 0xFF
        ssid = struct.pack('>16H', *self.holding[1010:1026]).rstrip(b'\0').decode('cp1250')
        password = struct.pack('>32H', *self.holding[1026:1058]).rstrip(b'\0').decode('cp1250')
        regs = [0] * 64
        regs[2] = active
        regs[29:45] = text_regs(ssid, 32)
        if not active:
            return regs
        if ssid != self.wifi['ssid']:
            regs[1] = 201  # WIFI_REASON_NO_AP_FOUND
        elif password != self.wifi['password']:
            regs[1] = 202  # WIFI_REASON_AUTH_FAIL
        else:
            regs[0] = 3  # connected with IP
            regs[3] = self.wifi['rssi'] & 0xFFFF
            regs[5:13] = text_regs(self.wifi['ip'], 16)
            regs[13:21] = text_regs(self.wifi['gateway'], 16)
            regs[21:29] = text_regs(self.wifi['mask'], 16)
        return regs

    def answer(self, frame):
        address, function = frame[0], frame[1]
        start, count = struct.unpack('>HH', frame[2:6])
        if function == 16:
            self.write(start, to_regs(frame[7:7 + 2 * count]))
            body = frame[:6]
        else:
            regs = (self.holding if function == 3 else self.inputs())[start:start + count]
            body = bytes([address, function, 2 * count]) + struct.pack('>%dH' % count, *regs)
        return body + struct.pack('<H', crc16(body))


def frame_length(buffer):
    if buffer[1] in (3, 4):
        return 8
    if buffer[1] == 16:
        return 9 + buffer[6]
    return None


def main(link, bus_file):
    with open(bus_file, encoding='utf-8') as f:
        device = Device(json.load(f))
    master, slave = os.openpty()
    tty.setraw(slave)  # the slave stays open here too, so the master outlives the program's close
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *args: sys.exit(0))
    try:
        buffer = b''
        while True:
            if not select.select([master], [], [], 0.05)[0]:
                buffer = b''  # a silent line ends any broken frame
                continue
            buffer += os.read(master, 512)
            while len(buffer) >= 8:
                length = frame_length(buffer)
                if length is None:
                    buffer = b''
                elif len(buffer) >= length:
                    frame, buffer = buffer[:length], buffer[length:]
                    if crc16(frame[:-2]) == struct.unpack('<H', frame[-2:])[0]:
                        os.write(master, device.answer(frame))
                    continue
                break
    finally:
        os.remove(link)


if __name__ == '__main__':
    main(sys.argv[1], sys.argv[2])
