#!/usr/bin/env bash
# Starts the CRM stand-in on its store (crm-store.xml unless CRM_STORE says otherwise), then the
# example host with the given verb under Xvfb, and stops the stand-in when the host is done.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The update check downloads into the user's Downloads folder, which a Windows profile always has.
mkdir -p "$HOME/Downloads"
store="${CRM_STORE:-$PWD/crm-store.xml}"
mono stubs/CrmService/bin/Debug/net48/CrmService.exe "$store" &
crm=$!
trap 'kill $crm' EXIT
sleep 2
xvfb-run -a mono example/bin/Debug/net48/Host.exe "$@"
