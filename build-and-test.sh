#!/bin/bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run when there is no
# display), then prints the totals as "N passed, N failed". The tests that run the program's own
# Main (namespace BrameVel.Tests.Jobs, under tests/BrameVel.Tests/Program) run one class a process:
# each program holds the single-instance slot and its own WinForms domain while it lives.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BrameVel.sln -c Release -nologo -clp:ErrorsOnly
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb=""
[ -z "${DISPLAY:-}" ] && xvfb="xvfb-run -a"
status=0
rm -f bin/Release/test-results*.xml
# The tests run in the runner's own domain (-appdomains denied): Mono's unload of a test domain at
# the end of a run can deadlock with the timers of the tests' HTTP listeners. The time limit sits on
# mono itself, which a TERM sent to xvfb-run never reaches.
run() {
    local xml=$1; shift
    $xvfb timeout -k 30 600 mono "$runner" bin/Release/BrameVel.Tests.dll -noshadow -parallel none -appdomains denied -xml "bin/Release/$xml" "$@" || status=1
}
run test-results.xml -nonamespace BrameVel.Tests.Jobs
for class in $(sed -n 's/^    public class \([A-Za-z]*Tests\)\b.*/\1/p' tests/BrameVel.Tests/Program/*.cs); do
    run "test-results-$class.xml" -class "BrameVel.Tests.Jobs.$class"
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
t = {"passed": 0, "failed": 0, "skipped": 0}
for f in glob.glob("bin/Release/test-results*.xml"):
    a = ET.parse(f).getroot().find("assembly")
    for k in t:
        t[k] += int(a.get(k))
print("tests: %(passed)d passed, %(failed)d failed, %(skipped)d skipped" % t)
PY
exit $status
