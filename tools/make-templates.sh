#!/bin/bash
# Makes the Excel templates in web/conn/ from tools/Templates.cs (needs the build in web/bin for NPOI).
set -e
cd "$(dirname "$0")/.."
mcs -nologo -r:web/bin/NPOI.Core.dll -out:/tmp/renvoza-templates.exe tools/Templates.cs
MONO_PATH=web/bin mono /tmp/renvoza-templates.exe web/conn
