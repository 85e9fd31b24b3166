#!/usr/bin/env python3
"""Writes the blank placeholder art and silent sounds at every path the code and data load by name:
Resources/Sprites/Item|Thumbnails/<asset>.png, Sprites/Hints/<Key>_thumbnail|_content.png, the res:Sprites/ of the prefabs,
Sounds/Bgm|Se/<name>.wav (names from Se/Bgm calls in the code, Move*Se in gde_data.json and the
sound fields of the prefabs). Existing files are kept."""
import glob, json, os, re, struct, wave, zlib

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..")
RES = os.path.join(ROOT, "Resources")

def png(path):
    def chunk(kind, body):
        return struct.pack(">I", len(body)) + kind + body + struct.pack(">I", zlib.crc32(kind + body))
    data = b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 1, 1, 8, 6, 0, 0, 0)) \
        + chunk(b"IDAT", zlib.compress(b"\x00\x00\x00\x00\x00")) + chunk(b"IEND", b"")
    write(path, lambda f: f.write(data))

def wav(path):
    def make(f):
        w = wave.open(f, "wb")
        w.setnchannels(1), w.setsampwidth(1), w.setframerate(8000), w.writeframes(b"\x80" * 800)
        w.close()
    write(path, make)

def write(path, make):
    if os.path.exists(path):
        return
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, "wb") as f:
        make(f)

code = "".join(open(p, encoding="utf-8-sig").read() for p in glob.glob(os.path.join(ROOT, "00*/src/**/*.cs"), recursive=True))
bgm = set(re.findall(r'Bgm\.(?:Play|Cache)\(\s*"([^"]+)"', code))
se = set(re.findall(r'Se\.Play\(\s*"([^"]+)"', code)) | set(re.findall(r'string \w*Se = "([^"]+)"', code)) \
    | set(re.findall(r'(?:_seAssetName|_seName) = "([^"]+)"', code))
data = json.load(open(os.path.join(RES, "gde_data.json")))
for record in data.values():
    schema = record["_gdeSchema"]
    if schema == "Item":
        png(os.path.join(RES, "Sprites/Item", record["ImageAssetName"] + ".png"))
        png(os.path.join(RES, "Sprites/Thumbnails", record["ThumbnailAssetName"] + ".png"))
    elif schema == "Hint":
        for suffix in ("_thumbnail", "_content"):
            png(os.path.join(RES, "Sprites/Hints", record["Key"] + suffix + ".png"))
    elif schema == "Screen":
        se |= {n for k, v in record.items() if k.endswith("Se") for n in v.split(",") if n}

def sounds(node):
    if isinstance(node, str) and node.startswith("res:Sprites/"):
        png(os.path.join(RES, node[4:] + ".png"))
    if isinstance(node, dict):
        for k, v in node.items():
            if re.fullmatch(r"_seAssetNames?|_seName|_flag(On|Off|Change)Se|SeAsseName", k):
                for n in v if isinstance(v, list) else [v]:
                    if isinstance(n, str) and n:
                        se.add(n)
            sounds(v)
    elif isinstance(node, list):
        for v in node:
            sounds(v)

for p in glob.glob(os.path.join(RES, "Prefabs/**/*.json"), recursive=True):
    sounds(json.load(open(p)))
for n in bgm:
    wav(os.path.join(RES, "Sounds/Bgm", n + ".wav"))
for n in se:
    wav(os.path.join(RES, "Sounds/Se", n + ".wav"))
