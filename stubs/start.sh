#!/bin/sh
# Starts PVDBUtility with the stand-ins, from the current folder and with the arguments given:
# builds it if needed, registers the stand-in Oracle home, keeps the stand-in's databases and
# Mono's registry under .standin/ (unless ORACLE_STANDIN_DATA and MONO_REGISTRY_PATH say
# otherwise), gives Windows' window font its stand-in, and puts the stand-in home's bin first in
# PATH, the Windows way.
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
exe="$repo/PVDBUtility/bin/Debug/net48/PVDBUtility.exe"
[ -f "$exe" ] || dotnet build "$repo/PVDBUtility/PVDBUtility.csproj" >&2
export ORACLE_STANDIN_DATA="${ORACLE_STANDIN_DATA:-$repo/.standin/oradata}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$repo/.standin/registry}"
export FONTCONFIG_FILE="$repo/stubs/fonts/fonts.conf"
sh "$repo/stubs/oracle/register.sh"
PATH="$repo/stubs/oracle/bin;:$PATH" exec mono "$exe" "$@"
