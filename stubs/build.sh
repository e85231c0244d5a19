#!/bin/sh
# Builds the program, the tests and the stand-ins: robocopy.exe and the cmd and browser libraries.
set -e
cd "$(dirname "$0")/.."
cc -shared -fPIC -O2 -o stubs/cmd/libcmd.so stubs/cmd/cmd.c -ldl
cc -shared -fPIC -O2 -o stubs/browser/libbrowser.so stubs/browser/browser.c -ldl
dotnet build stubs/robocopy -nologo -v q
dotnet build tests -nologo -v q
