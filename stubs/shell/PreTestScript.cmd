#!/bin/sh
# Stand-in for a pre-test script (a Windows batch file, which Mono can't run), set as the pre-test script of the
# start-test wizard (step "Pre and post scripts", [Launcher] PreTestScript) and run by wzdSTStep6 once all
# launchers are ready; the wizard waits for it to end. It records each run with its arguments, one line each, in
# $TEMP/pretest.log (TEMP defaults to /tmp).
echo "$(date '+%Y-%m-%d %H:%M:%S') $*" >> "${TEMP:-/tmp}/pretest.log"
