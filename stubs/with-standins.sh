#!/usr/bin/env bash
# Builds the solution, starts the stand-ins in stubs/ (each on 127.0.0.1) unless they already run,
# sets the environment they and the program need, then runs the given command.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
export MONO_IOMAP=all
export TZDIR="$root/stubs/zoneinfo"
export UPLOAD_SERVICE_STATE=${UPLOAD_SERVICE_STATE:-/tmp/weldanor-stubs/upload-service.json}
mkdir -p /tmp/weldanor-stubs

dotnet build WeldaNor.slnx -v q -nologo > /tmp/weldanor-stubs/build.log 2>&1 || { cat /tmp/weldanor-stubs/build.log; exit 1; }

# The maker's upload service.
if ! curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService; then
    nohup mono stubs/UploadService/bin/Debug/UploadServiceStandIn.exe > /tmp/weldanor-stubs/upload-service.log 2>&1 &
    for i in $(seq 1 30); do curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService && break; sleep 1; done
fi

exec "$@"
