# Stand-in for the Raspberry Pi's device server (the real one drives the Pi's four outputs).
# POST /device/data with {"d": CODE}: prints CODE and replies {"item": "[\"CODE\"]"}.
# Usage: python3 stubs/device_server.py [PORT]   (PORT 3000 by default, bound to 127.0.0.1)
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/device/data":
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            code = json.loads(body)["d"]
        except (ValueError, KeyError, TypeError):
            self.send_error(400)
            return
        print(code, flush=True)
        reply = json.dumps({"item": json.dumps([code])}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 3000
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
