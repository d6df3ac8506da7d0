#!/usr/bin/env bash
# Setup for the Gems stand-in servers (stubs/GemsStandIn), run as root; safe to run again.
# Makes one certificate for the voucher and top-up sandbox names, makes this machine trust it,
# and points both names at 127.0.0.1 in /etc/hosts.
set -euo pipefail
hosts="quartz-voucher-sandbox.example quartz-topup-sandbox.example"
cert=/usr/local/share/ca-certificates/gems-stand-in.crt
key=/etc/ssl/private/gems-stand-in.key

if ! command -v openssl >/dev/null || ! command -v update-ca-certificates >/dev/null; then
    apt-get update -qq && apt-get install -y -qq openssl ca-certificates >/dev/null
fi
if [ ! -s "$cert" ] || [ ! -s "$key" ]; then
    mkdir -p "$(dirname "$cert")" "$(dirname "$key")"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Gems stand-in" \
        -addext "subjectAltName=DNS:${hosts// /,DNS:}" -keyout "$key" -out "$cert" 2>/dev/null
fi
update-ca-certificates >/dev/null 2>&1
for host in $hosts; do
    grep -qE "^127\.0\.0\.1[[:space:]]+$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done
