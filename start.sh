#!/usr/bin/env bash
# Starts NorveBex here: builds it, prepares the host (stand-in tools under ~/.config/rw, registry keys,
# host names of the online service, the service stand-in itself), then runs it from its output folder.
# Run as root (it writes /etc/hosts); uses $DISPLAY, or Xvfb when there is none.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
rw="$HOME/.config/rw"

dotnet build NorveBex.csproj -v q -nologo
for p in stubs/*/*.csproj; do
  dotnet build "$p" -v q -nologo -o "$rw/$(basename "$p" .csproj)"
done
mkdir -p "$rw/gs/gs8.63/bin"
cp -r "$rw/gswin32c/." "$rw/gs/gs8.63/bin/"
cp "$rw/encoder/encoder.exe" "$rw/encoder2.bin"

mono "$rw/host/host.exe" --register
mkdir -p "$(xdg-user-dir DESKTOP 2>/dev/null || echo "$HOME/Desktop")"  # the file dialogs start on the desktop
for h in www.update-server.example www.elviro.example; do
  grep -qw "$h" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done
pgrep -f OnlineService.exe >/dev/null || (cd "$rw/OnlineService" && nohup mono OnlineService.exe >/dev/null 2>&1 &)
pgrep -f printer.exe >/dev/null || (cd "$rw/printer" && nohup mono printer.exe >/dev/null 2>&1 &)
# a demo FTP host for the upload tab: 127.0.0.1 port 2121, user demo, password demo
pgrep -f "pyftpdlib -i 127.0.0.1 -p 2121" >/dev/null || (mkdir -p "$HOME/ftp" && nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$HOME/ftp" -u demo -P demo >/dev/null 2>&1 &)

export FONTCONFIG_FILE="$root/stubs/fonts/fonts.conf"
export MONO_IOMAP=all
export CUPS_SERVER=127.0.0.1:8631
cd bin/Debug/net48
# Mono under the program's own name, so a second start finds the first by its process name as on Windows.
ln -fL "$(command -v mono)" NorveBex 2>/dev/null || cp -L "$(command -v mono)" NorveBex
if [ -n "${DISPLAY:-}" ]; then exec ./NorveBex NorveBex.exe; else exec xvfb-run -a ./NorveBex NorveBex.exe; fi
