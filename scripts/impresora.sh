#!/usr/bin/env bash
# The stand-in for the printer: CUPS with a virtual PDF printer (cups-pdf) as the default
# destination. Printed pages land as PDF files in $HOME/PDF of the user who prints.
set -e
pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
