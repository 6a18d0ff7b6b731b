#!/bin/sh
# Installs what the program and its tests need (Debian's Mono and Xvfb), builds the stand-ins for
# Regasm.exe and cmd.exe (stubs/) and puts them where the program finds them: Regasm.exe into the
# folder that ToolLocationHelper names for .NET 4.0 under Mono, cmd.exe into a folder on PATH.
set -e
cd "$(dirname "$0")"
SUDO=; [ "$(id -u)" -eq 0 ] || SUDO=sudo
$SUDO apt-get update
$SUDO apt-get install -y mono-devel libmono-system-windows-forms4.0-cil libmono-microsoft-build-utilities-v4.0-4.0-cil xvfb xauth
mkdir -p stubs/bin
mcs -out:stubs/bin/Regasm.exe stubs/Regasm.cs
$SUDO install -m 755 stubs/bin/Regasm.exe /usr/lib/mono/4.5/Regasm.exe
$SUDO install -m 755 stubs/cmd.sh /usr/local/bin/cmd.exe
