#!/usr/bin/env bash
# Installs what the build, the tests and the program need from Debian's packages (as root), then
# restores the NuGet packages. Installs nothing that is already there.
set -e
pkgs="mono-complete xvfb xauth postgresql-15 tesseract-ocr tesseract-ocr-eng cups printer-driver-cups-pdf poppler-utils openssl"
missing=$(for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
cd "$(dirname "$0")/.." && dotnet restore Puerta.slnx >/dev/null
