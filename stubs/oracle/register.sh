#!/bin/sh
# Registers the stand-in Oracle home (this folder) as Oracle's installer registers a home, under
# HKLM\SOFTWARE\ORACLE\KEY_OraDB19Home1, in Mono's registry files (MONO_REGISTRY_PATH, else
# Mono's own). Its ORACLE_BASE is the folder above the stand-in's databases, ORACLE_STANDIN_DATA.
home=$(cd "$(dirname "$0")" && pwd)
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/oracle/key_oradb19home1"
mkdir -p "$key" "$ORACLE_STANDIN_DATA"
cat > "$key/values.xml" <<XML
<values>
<value name="ORACLE_HOME" type="string">$home</value>
<value name="ORACLE_HOME_NAME" type="string">OraDB19Home1</value>
<value name="ORACLE_BASE" type="string">$(dirname "$ORACLE_STANDIN_DATA")</value>
<value name="NLS_LANG" type="string">NORWEGIAN_NORWAY.WE8MSWIN1252</value>
</values>
XML
