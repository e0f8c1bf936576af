#!/bin/bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run when there is no
# display), then prints the totals as "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BrameVel.sln -c Release -nologo -clp:ErrorsOnly
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb=""
[ -z "${DISPLAY:-}" ] && xvfb="xvfb-run -a"
status=0
rm -f bin/Release/test-results.xml
$xvfb mono "$runner" bin/Release/BrameVel.Tests.dll -noshadow -parallel none -xml bin/Release/test-results.xml || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("bin/Release/test-results.xml").getroot().find("assembly")
print("tests: %s passed, %s failed, %s skipped" % (a.get("passed"), a.get("failed"), a.get("skipped")))
PY
exit $status
