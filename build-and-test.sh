#!/bin/bash
# Builds the whole solution and runs the xunit tests under Mono (inside xvfb-run when there is no
# display), then prints the totals as "N passed, N failed". Each test class runs in a mono process
# of its own: a program run by the tests (namespace BrameVel.Tests.Jobs) holds the single-instance
# slot and its own WinForms domain while it lives.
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
# mono itself, which a TERM sent to xvfb-run never reaches. Mono 6.8 at times aborts natively
# (a double free inside its JIT, at no fixed test, in about one full run of four on a new machine);
# Mono's HttpListener at times ends the process with its own NullReferenceException (reading a
# request on a connection whose socket it has just closed, in HttpConnection.get_LocalEndPoint, on a
# pool thread); and at times mono ends on a bare segmentation fault (exit code 139) as it exits after
# the summary. A class whose process printed Mono's native crash report or that exception, or ended
# with a segmentation fault, runs once more, and the report stays in the output.
run() {
    local class=$1 xml=bin/Release/test-results-$1.xml log=bin/Release/test-output-$1.log
    for try in 1 2; do
        rm -f "$xml"
        $xvfb timeout -k 30 300 mono "$runner" bin/Release/BrameVel.Tests.dll -noshadow -parallel none \
            -appdomains denied -xml "$xml" -class "$class" 2>&1 | tee "$log" && return
        local code=${PIPESTATUS[0]}
        echo "== $class: the run ended with exit code $code"
        [ "$code" = 139 ] || grep -q "Native Crash Reporting\|at System.Net.HttpConnection.get_LocalEndPoint" "$log" || break
        echo "== $class: mono crashed on its own fault, run again"
    done
    status=1
}
for file in $(find tests/BrameVel.Tests -name "*.cs"); do
    namespace=$(sed -n 's/^namespace \([A-Za-z.]*\).*/\1/p' "$file")
    for class in $(sed -n 's/^    public \(sealed \)\?class \([A-Za-z]*Tests\)\b.*/\2/p' "$file"); do
        run "$namespace.$class"
    done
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
