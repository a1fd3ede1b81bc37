#!/bin/sh
# Builds the program and starts it with the output folder as the tool folder (skins are made
# there) and the stand-ins of stubs/ on PATH. Under Xvfb, set DISPLAY first.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/AndroidSkinTool.csproj" -nologo -v q
export PATH="$here/stubs:$PATH"
cd "$here/src/bin/Debug"
exec mono AndroidSkinTool.exe "$@"
