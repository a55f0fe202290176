#!/usr/bin/env bash
# Builds the stand-in for Windows' ODBC text driver (textodbc.c, needs gcc and Debian's unixodbc-dev)
# and registers it under the driver's name in this folder's odbcinst.ini, which unixODBC's driver
# manager reads when ODBCSYSINI names this folder.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o libtextodbc.so textodbc.c
printf '[Microsoft Text Driver (*.txt; *.csv)]\nDescription = CSV and text files of a folder (EltaRia stand-in)\nDriver = %s/libtextodbc.so\n' "$PWD" > odbcinst.ini
