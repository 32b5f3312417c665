#!/bin/bash
# Stand-in for the suite's file share (\\server\share): lays out on this machine the folders that the suite (MideZa_Management_Suite),
# its libraries (Login.Libraries.Management, Login.Libraries.VSIRoamingData), the console (VSI_Managment_Suite_Console) and the session monitor (SessionMonitor) read and write under the share, and
# lays the built programs into the share's _VSI_Binaries as Login.Libraries.Management FileRegistry and MideZa_Management_Suite name them, so the suite
# starts the real ones: RDPConnect and SFConnect into Connectors, the session monitor (SessionMonitor) and the
# launcher agent stand-in (stubs/Agent) into Launcher, the analyzer (NorreVan) into Analyzer; each only if built;
# and the suite's language settings (Login.Libraries.VSIRoamingData DataFiles/LanguageSettings.csv) into _VSI_Configuration/_CurrentTest,
# unless the share holds its own.
# With MONO_IOMAP=all a share \\host\name is the folder /host/name.
#
# Use: make-share.sh SHARE-FOLDER [LAUNCHER [CAPACITY]]
#   LAUNCHER  also enters that launcher, enabled, in _VSI_Configuration/Launchers.ini (CAPACITY sessions,
#             default 10) unless it is there already; a launcher that is this machine (e.g. localhost) is
#             readied by the agent stand-in.
set -e
if [ -z "$1" ]; then
    echo "Use: $0 SHARE-FOLDER [LAUNCHER [CAPACITY]]" >&2
    exit 1
fi
share="$1"
repo="$(cd "$(dirname "$0")/../.." && pwd)"

mkdir -p "$share/_VSI_Configuration/_CurrentTest" \
         "$share/_VSI_Configuration/_LauncherStatus/Prep" \
         "$share/_VSI_Configuration/_LauncherStatus/OK" \
         "$share/_VSI_Configuration/_LauncherStatus/Fail" \
         "$share/_VSI_Configuration/_SessionMonitorStatus" \
         "$share/_VSI_Logfiles" \
         "$share/_VSI_Workloads/Official Workloads" \
         "$share/_VSI_Workloads/Custom Workloads" \
         "$share/_VSI_Binaries/Launcher" \
         "$share/_VSI_Binaries/Connectors" \
         "$share/_VSI_Binaries/Analyzer" \
         "$share/_VSI_Binaries/Target" \
         "$share/_VSI_Content" \
         "$share/_VSI_Websites"

# Copies the files (not the folders) of a build output into a share folder, if that program is built.
lay() {
    if [ -f "$repo/$1/$2" ]; then
        find "$repo/$1" -maxdepth 1 -type f -exec cp -p {} "$share/_VSI_Binaries/$3/" \;
        echo "laid $2 into _VSI_Binaries/$3"
    else
        echo "not built, left out: $1/$2"
    fi
}
lay RDPConnect/bin/Debug RDPConnect.exe Connectors
lay SFConnect/bin/Debug SFConnect.exe Connectors
lay SessionMonitor/bin/Debug SessionMonitor.exe Launcher
lay stubs/Agent/bin/Debug Agent.exe Launcher
lay NorreVan/bin/Debug "MideZa Analyzer.exe" Analyzer
[ -f "$share/_VSI_Configuration/_CurrentTest/LanguageSettings.csv" ] ||
    cp "$repo/Login.Libraries.VSIRoamingData/DataFiles/LanguageSettings.csv" "$share/_VSI_Configuration/_CurrentTest/"

if [ -n "$2" ]; then
    launchers="$share/_VSI_Configuration/Launchers.ini"
    if ! grep -qi "^\[$2\]" "$launchers" 2>/dev/null; then
        printf '[%s]\r\nCapacity=%s\r\nDisabled=0\r\nCMLaunch=0\r\nNotes=\r\n' "$2" "${3:-10}" >> "$launchers"
        echo "launcher $2 entered in _VSI_Configuration/Launchers.ini"
    fi
fi
