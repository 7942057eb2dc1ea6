#!/usr/bin/env bash
# Stand-in for a printer: starts a private CUPS scheduler (Debian's cups-daemon) with one default
# queue, "StandIn", whose device writes each job to a file in $PRINTER_OUT (default
# /tmp/standin-printer). Source it:  . stubs/printer/start.sh   — it exports CUPS_SERVER.
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
dir=${PRINTER_DIR:-/tmp/standin-cups}
export PRINTER_OUT=${PRINTER_OUT:-/tmp/standin-printer}
mkdir -p "$dir"/{spool,cache,state,log,tmp,ppd} "$PRINTER_OUT"
chmod 1777 "$PRINTER_OUT"
cat > "$dir/cupsd.conf" <<CONF
Listen $dir/cups.sock
LogLevel warn
DefaultAuthType None
WebInterface No
<Location />
  Order allow,deny
  Allow all
</Location>
<Location /admin>
  Order allow,deny
  Allow all
</Location>
<Policy default>
  <Limit All>
    Order deny,allow
  </Limit>
</Policy>
CONF
cat > "$dir/cups-files.conf" <<CONF
ServerRoot $dir
RequestRoot $dir/spool
CacheDir $dir/cache
StateDir $dir/state
TempDir $dir/tmp
ErrorLog $dir/log/error_log
AccessLog $dir/log/access_log
PageLog $dir/log/page_log
FileDevice Yes
Sandboxing Relaxed
CONF
export CUPS_SERVER=$dir/cups.sock
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
	cupsd -c "$dir/cupsd.conf" -s "$dir/cups-files.conf"
	for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
fi
sed "s|@FILTER@|$here/passthrough|" "$here/stand-in.ppd" > "$dir/ppd/stand-in.ppd"
lpadmin -p StandIn -E -v "file://$PRINTER_OUT/job.out" -P "$dir/ppd/stand-in.ppd" 2>>"$dir/log/lpadmin.log"
lpadmin -d StandIn 2>>"$dir/log/lpadmin.log"
