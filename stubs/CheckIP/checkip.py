#!/usr/bin/env python3
# Stand-in for the outside address-check page that registration reads
# (Business.Support.DentrixHelper.GetExternalIP, at the config's externalIPLocation): a page that
# parses as XML, whose body ends in ": " and the caller's address as this server sees it. Listens
# on 127.0.0.1, port 8734.
from http.server import BaseHTTPRequestHandler, HTTPServer


class AddressPage(BaseHTTPRequestHandler):
    def do_GET(self):
        page = f'<html><body>Address: {self.client_address[0]}</body></html>'.encode()
        self.send_response(200)
        self.send_header('Content-Type', 'text/html')
        self.send_header('Content-Length', str(len(page)))
        self.end_headers()
        self.wfile.write(page)


HTTPServer(('127.0.0.1', 8734), AddressPage).serve_forever()
