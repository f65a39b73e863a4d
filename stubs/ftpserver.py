#!/usr/bin/python3
# Stand-in for the updater's FTP site, an IIS FTP server: serves FOLDER read-only on 127.0.0.1:PORT
# to one USER with PASSWORD, through Debian's pyftpdlib. Like IIS, it lists folders in the MS-DOS
# style (the updater finds subfolders by "<DIR>") and answers SIZE in ASCII mode as well.
# Usage: /usr/bin/python3 stubs/ftpserver.py FOLDER PORT USER PASSWORD
import os
import sys
import time

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class DosFS(AbstractedFS):
    def format_list(self, basedir, listing, ignore_err=True):
        for name in listing:
            path = os.path.join(basedir, name)
            try:
                st = self.stat(path)
            except OSError:
                if ignore_err:
                    continue
                raise
            stamp = time.strftime("%m-%d-%y  %I:%M%p", time.localtime(st.st_mtime))
            size = "       <DIR>         " if self.isdir(path) else str(st.st_size).rjust(20)
            yield ("%s %s %s\r\n" % (stamp, size, name)).encode("utf8")


class Handler(FTPHandler):
    abstracted_fs = DosFS

    def ftp_SIZE(self, path):
        mode, self._current_type = self._current_type, "i"
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = mode


folder, port, user, password = sys.argv[1:5]
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user(user, password, folder, perm="elr")
FTPServer(("127.0.0.1", int(port)), Handler).serve_forever()
