#!/usr/bin/env bash
# Stand-in for the Oracle XE server ITDB monitors: PostgreSQL from Debian's packages on
# 127.0.0.1:1521 with database XE, the views of stubs/oracle-xe.sql, the monitor's login
# system/manager and demo users scott/tiger and hr/hr. Data lives in stubs/.xe (ignored by git).
# Run it again and the running server is kept.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data="$here/.xe"
bin=/usr/lib/postgresql/15/bin
if [ ! -x "$bin/pg_ctl" ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
as_postgres() { if [ "$(id -u)" = 0 ]; then su postgres -c "$*"; else sh -c "$*"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" = 0 ] && chown postgres "$data"
  echo manager > "$data.pw"
  [ "$(id -u)" = 0 ] && chown postgres "$data.pw"
  as_postgres "$bin/initdb -D '$data' -U system --pwfile='$data.pw' --auth-local=trust --auth-host=scram-sha-256" >/dev/null
  rm -f "$data.pw"
  fresh=1
fi
if ! as_postgres "$bin/pg_ctl -D '$data' status" >/dev/null 2>&1; then
  as_postgres "$bin/pg_ctl -D '$data' -l '$data/server.log' -w start -o \"-p 1521 -c listen_addresses=127.0.0.1 -k '$data'\"" >/dev/null
fi
if [ -n "$fresh" ]; then
  as_postgres "psql -q -h '$data' -p 1521 -U system -d postgres -c 'CREATE DATABASE \"XE\"'"
  as_postgres "psql -q -v ON_ERROR_STOP=1 -h '$data' -p 1521 -U system -d XE -f '$here/oracle-xe.sql'"
fi
echo "Oracle XE stand-in up on 127.0.0.1:1521"
