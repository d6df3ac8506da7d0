#!/usr/bin/env bash
# Runs examples/VoucherExample against the Gems stand-in servers (stubs/GemsStandIn): runs the
# setup, starts the stand-in with a game id and key, waits until it answers, runs the example with
# the same id and key, and stops the stand-in again.
set -euo pipefail
cd "$(dirname "$0")/.."
game_id=${1:-example-game}
game_key=${2:-example-key}

bash stubs/setup.sh
for project in stubs/GemsStandIn examples/VoucherExample; do
    output=$(dotnet build -nologo -v q "$project" 2>&1) || { echo "$output"; exit 1; }
done

dotnet stubs/GemsStandIn/bin/Debug/net10.0/GemsStandIn.dll "$game_id" "$game_key" >/dev/null &
stand_in=$!
trap 'kill "$stand_in" 2>/dev/null; wait "$stand_in" 2>/dev/null || true' EXIT
for _ in $(seq 100); do
    curl -s -o /dev/null http://localhost:61401/ && break
    sleep 0.2
done

dotnet examples/VoucherExample/bin/Debug/net10.0/VoucherExample.dll "$game_id" "$game_key"
