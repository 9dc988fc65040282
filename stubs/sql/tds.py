#!/usr/bin/env python3
"""Stand-in for SQL Server: no SQL engine. It speaks just enough TDS for the screens' SqlClient to
log in, run batches, procedure calls and transactions, records each statement with its parameters,
and answers a SELECT or EXEC (or a batch that is a procedure's bare name) with the rows of the seed
file (3rd argument, JSON) for the table or procedure named (those whose column equals the value of a first `WHERE column = value` that names
a seeded column), else no rows (columns from the seed and the select list where it names them, else one
"id" column), SCOPE_IDENTITY() with the next number, anything else with no rows."""
import json, re, socket, socketserver, struct, sys, threading, datetime, decimal

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 14330
RECORD = sys.argv[2] if len(sys.argv) > 2 else 'sql.log'
SEEDS = json.load(open(sys.argv[3], encoding='utf-8')) if len(sys.argv) > 3 else {}
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
BARE_NAME = re.compile(r'\s*(?:\[?\w+\]?\.)*\[?(\w+)\]?\s*')  # a procedure's name alone, e.g. AlreRen.dbo.sp_x
lock = threading.Lock()
identity = [0]

def record(line):
    with lock:
        with open(RECORD, 'a', encoding='utf-8') as f:
            f.write(line + '\n')
    print(line, flush=True)

def bvar(s):
    b = s.encode('utf-16-le')
    return bytes([len(s)]) + b

def done(token=0xFD, status=0, count=0):
    return struct.pack('<BHHQ', token, status, 0xC1, count)

def envchange(kind, new, old=b''):
    body = bytes([kind]) + new + old
    return bytes([0xE3]) + struct.pack('<H', len(body)) + body

def result(columns, rows):
    out = bytes([0x81]) + struct.pack('<H', len(columns))
    for name, kind in columns:
        ti = bytes([0x26, 4]) if kind == 'int' else bytes([0x68, 1]) if kind == 'bit' else bytes([0xE7]) + struct.pack('<H', 8000) + COLLATION
        out += struct.pack('<IH', 0, 1) + ti + bvar(name)
    for row in rows:
        out += bytes([0xD1])
        for (name, kind), v in zip(columns, row):
            if v is None: out += b'\xff\xff' if kind == 'str' else b'\x00'
            elif kind == 'int': out += bytes([4]) + struct.pack('<i', v)
            elif kind == 'bit': out += bytes([1, int(v)])
            else: out += struct.pack('<H', len(str(v)) * 2) + str(v).encode('utf-16-le')
    return out

def seeded(sql, params=()):
    """Rows of the seed file for the procedure called or the first table read, with their columns."""
    m = BARE_NAME.fullmatch(sql)
    m = m or re.search(r'\bexec(?:ute)?\s+(?:\[?\w+\]?\.)*\[?(\w+)|\bfrom\s+(?:\[?\w+\]?\.)*\[?(\w+)', sql, re.I)
    rows = SEEDS.get(next((g for g in m.groups() if g), '') if m else '', [])
    w = re.search(r"\bwhere\s+\[?(\w+)\]?\s*=\s*(@\w+|N?'[^']*'|-?\d+)", sql, re.I)
    if w and any(w.group(1) in r for r in rows):
        v = dict(params).get(w.group(2), w.group(2).lstrip('N').strip("'"))
        rows = [r for r in rows if str(r.get(w.group(1))) == str(v)]
    names = list(dict.fromkeys([k for r in rows for k in r] + [c for c, _ in columns_of(sql)]))
    kind = lambda c: next(('bit' if isinstance(r[c], bool) else 'int' if isinstance(r[c], int) else 'str'
                           for r in rows if r.get(c) is not None), 'str')
    return [(c, kind(c)) for c in names], [[r.get(c) for c in names] for r in rows]

def columns_of(sql):
    m = re.search(r'\bselect\s+(?:distinct\s+)?(?:top\s*\(?\d+\)?\s+)?(.*?)\s+from\b', sql, re.I | re.S)
    cols, depth, cur = [], 0, ''
    for ch in (m.group(1) if m else '') + ',':
        depth += ch == '('; depth -= ch == ')'
        if ch == ',' and depth == 0:
            name = re.split(r'\s+as\s+|\s+|\.', cur.strip(), flags=re.I)[-1].strip('[]')
            if re.fullmatch(r'\w+', name, re.U): cols.append((name, 'str'))
            cur = ''
        else:
            cur += ch
    return cols

def answer(sql, proc=False, params=()):
    tail = (b'\x79' + struct.pack('<i', 0) + done(0xFE)) if proc else done()
    if re.search(r'scope_identity|@@identity', sql, re.I):
        with lock:
            identity[0] += 1
            n = identity[0]
        return result([('id', 'int')], [[n]])[:] + (done(0xFF, 0x11, 1) if proc else done(0xFD, 0x10, 1)) + (tail if proc else b'')
    if re.search(r'\b(select|exec)\b', sql, re.I) or proc or BARE_NAME.fullmatch(sql):
        cols, rows = seeded(sql, params)
        return result(cols or [('id', 'str')], rows) + (done(0xFF, 0x10) + tail if proc else done(0xFD, 0x10))
    return tail

class Reader:
    def __init__(self, b): self.b, self.i = b, 0
    def take(self, n): v = self.b[self.i:self.i + n]; self.i += n; return v
    def u8(self): return self.take(1)[0]
    def u16(self): return struct.unpack('<H', self.take(2))[0]
    def u32(self): return struct.unpack('<I', self.take(4))[0]
    def text(self, chars): return self.take(chars * 2).decode('utf-16-le')

def value(r):
    t = r.u8()
    fixed = {0x30: 1, 0x32: 1, 0x34: 2, 0x38: 4, 0x3D: 8, 0x3E: 8, 0x7F: 8, 0x3C: 8, 0x3B: 4, 0x7A: 4, 0x3A: 4}
    if t in fixed: return int.from_bytes(r.take(fixed[t]), 'little', signed=True)
    if t in (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24):
        r.u8(); n = r.u8()
        if n == 0: return None
        raw = r.take(n)
        if t == 0x6F and n == 8:
            days, ticks = struct.unpack('<iI', raw)
            return str(datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=ticks * 10 / 3))
        if t == 0x6D: return struct.unpack('<d' if n == 8 else '<f', raw)[0]
        return int.from_bytes(raw, 'little', signed=True)
    if t in (0x6A, 0x6C):
        r.u8(); r.u8(); scale = r.u8(); n = r.u8()
        if n == 0: return None
        raw = r.take(n)
        v = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
        return v if raw[0] else -v
    if t in (0x28, 0x29, 0x2A, 0x2B):
        if t != 0x28: r.u8()
        n = r.u8()
        return None if n == 0 else r.take(n).hex()
    if t in (0xA7, 0xAF, 0xE7, 0xEF, 0xA5, 0xAD):
        maxlen = r.u16()
        if t in (0xA7, 0xAF, 0xE7, 0xEF): r.take(5)
        if maxlen == 0xFFFF:
            total = struct.unpack('<Q', r.take(8))[0]
            if total == 0xFFFFFFFFFFFFFFFF: return None
            raw = b''
            while True:
                n = r.u32()
                if n == 0: break
                raw += r.take(n)
        else:
            n = r.u16()
            if n == 0xFFFF: return None
            raw = r.take(n)
        return raw.decode('utf-16-le') if t in (0xE7, 0xEF) else raw.decode('latin-1') if t in (0xA7, 0xAF) else raw.hex()
    raise ValueError('type 0x%02x' % t)

PROCS = {10: 'sp_executesql', 11: 'sp_prepare', 12: 'sp_execute', 13: 'sp_prepexec', 15: 'sp_unprepare'}

class Session(socketserver.BaseRequestHandler):
    def send(self, kind, payload):
        size = 4096 - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for n, c in enumerate(chunks):
            last = n == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(c) + 8, 0, n + 1, 0) + c)

    def message(self):
        data, kind = b'', None
        while True:
            head = self.exact(8)
            if not head: return None, None
            kind, status, length = head[0], head[1], struct.unpack('>H', head[2:4])[0]
            data += self.exact(length - 8)
            if status & 1: return kind, data

    def exact(self, n):
        b = b''
        while len(b) < n:
            c = self.request.recv(n - len(b))
            if not c: return b''
            b += c
        return b

    def handle(self):
        db = 'master'
        while True:
            kind, data = self.message()
            if kind is None: return
            if kind == 0x12:
                opts = [(0, b'\x0f\x00\x07\xd0\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
                head, body, off = b'', b'', 5 * len(opts) + 1
                for tok, v in opts:
                    head += struct.pack('>BHH', tok, off + len(body), len(v)); body += v
                self.send(4, head + b'\xff' + body)
            elif kind == 0x10:
                r = Reader(data)
                offs = [struct.unpack('<HH', data[36 + 4 * i:40 + 4 * i]) for i in range(9)]
                user = data[offs[1][0]:offs[1][0] + offs[1][1] * 2].decode('utf-16-le')
                dbo, dbl = offs[8]
                db = data[dbo:dbo + dbl * 2].decode('utf-16-le') or db
                record('LOGIN %s database %s' % (user, db))
                ack = bytes([1]) + bytes([0x74, 0, 0, 4]) + bvar('TDS stand-in') + bytes([1, 0, 0, 0])
                self.send(4, envchange(1, bvar(db), bvar('master')) + envchange(7, bytes([5]) + COLLATION, b'\x00')
                          + envchange(4, bvar('4096'), bvar('4096')) + bytes([0xAD]) + struct.pack('<H', len(ack)) + ack + done())
            elif kind == 0x01:
                skip = struct.unpack('<I', data[:4])[0]
                sql = data[skip:].decode('utf-16-le')
                record('BATCH [%s] %s' % (db, sql.strip()))
                m = re.match(r'\s*use\s+\[?([^\]\s;]+)', sql, re.I)
                if m:
                    old, db = db, m.group(1)
                    self.send(4, envchange(1, bvar(db), bvar(old)) + done())
                else:
                    self.send(4, answer(sql))
            elif kind == 0x03:
                r = Reader(data); r.i = struct.unpack('<I', data[:4])[0]
                n = r.u16()
                name = PROCS.get(r.u16(), 'proc') if n == 0xFFFF else r.text(n)
                r.u16()
                params = []
                while r.i < len(data) and data[r.i] not in (0x80, 0xFF):
                    pname = r.text(r.u8()); r.u8()
                    params.append((pname, value(r)))
                stmt = params.pop(0)[1] if name == 'sp_executesql' and params else name
                if name == 'sp_executesql' and params: params.pop(0)
                record('CALL [%s] %s%s' % (db, stmt.strip(), ''.join('\n    %s = %r' % p for p in params)))
                self.send(4, answer(stmt, True, params))
            elif kind == 0x0E:
                r = Reader(data); r.i = struct.unpack('<I', data[:4])[0]
                req = r.u16()
                if req == 5:
                    record('BEGIN TRANSACTION [%s]' % db)
                    self.send(4, envchange(8, bytes([8]) + b'\x01' * 8, b'\x00') + done())
                else:
                    record(('COMMIT' if req == 7 else 'ROLLBACK') + ' [%s]' % db)
                    self.send(4, envchange(10 if req == 7 else 9, b'\x00', bytes([8]) + b'\x01' * 8) + done())
            elif kind == 0x06:
                self.send(4, done(0xFD, 0x20))

class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

if __name__ == '__main__':
    print('SQL stand-in on localhost:%d, recording to %s' % (PORT, RECORD), flush=True)
    Server(('localhost', PORT), Session).serve_forever()
