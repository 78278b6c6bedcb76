#!/usr/bin/env bash
# Installs what WinPrinting needs to build, run and test here, and sets up the printer's stand-in:
# a cups-pdf queue, the default printer, that writes each printed slip as a PDF to $HOME/PDF.
# Safe to run again and again.
set -euo pipefail
need=(mono-devel libgdiplus cups printer-driver-cups-pdf poppler-utils fonts-liberation)
if ! dpkg -s "${need[@]}" >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
	cupsd
	for _ in $(seq 30); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -E -v cups-pdf:/ -P "$(ls /usr/share/ppd/cups-pdf/*.ppd | head -n 1)"
fi
lpoptions -d PDF >/dev/null
# Name each PDF after its job id, so that slips of the same title do not overwrite each other.
sed -i 's/^#\?Label .*/Label 2/' /etc/cups/cups-pdf.conf
mkdir -p "$HOME/PDF"
