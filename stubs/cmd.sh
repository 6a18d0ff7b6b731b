#!/bin/sh
# Stand-in for Windows' cmd.exe, which Mono does not have; setup.sh installs it as cmd.exe on PATH.
# It is a script, not a .NET program, because Mono starts a .NET program found on PATH by its bare
# name, relative to the working directory. It understands only "/k <program> <arguments>": runs
# the program (a .NET .exe, through Mono) with those arguments and exits with its exit code.
if [ "$1" != "/k" ] || [ -z "$2" ]
then
    echo "cmd: erwartet /k <Programm> [Argumente]" >&2
    exit 1
fi
shift
exec mono "$@"
