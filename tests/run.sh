#!/bin/bash
# Starts the shop, checks each job over HTTP, stops what it started.
cd "$(dirname "$0")/.."
trap 'kill $(cat /tmp/osp-mono.pid /tmp/osp-nginx.pid) 2>/dev/null' EXIT
./start >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
u=http://127.0.0.1:8080 p=0 f=0
ok() { if "${@:2}"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
has() { curl -s -w '\n=> %{redirect_url}' "${@:2}" | grep -q -- "$1"; }
lacks() { ! has "$@"; }
sql() { PGPASSWORD=osp psql -h localhost -U osp osp -qtAc "$1"; }

ok home has 'href="/Customer/Signup"' $u/

echo "$p passed, $f failed"
[ $f = 0 ]
