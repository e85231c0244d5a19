#!/bin/sh
# Builds the program, the tests and the stand-ins: robocopy.exe and the cmd library.
set -e
cd "$(dirname "$0")/.."
cc -shared -fPIC -O2 -o stubs/cmd/libcmd.so stubs/cmd/cmd.c -ldl
dotnet build stubs/robocopy -nologo -v q
dotnet build tests -nologo -v q
