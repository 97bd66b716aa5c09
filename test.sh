#!/bin/bash
# Builds, then runs each job under mono on a new registry and checks what it registers with schtasks.
cd "$(dirname "$0")"
dotnet build -v q -o bin src/GALRALIO.MySCS.NET/Release_1.5/LG_UpdateCenter/UCSettingSchedule || exit 1
export PATH="$PWD/stubs:$PATH"
pass=0 fail=0
ok() { if "$@"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $*"; fi; }
check() # job, values seeded in the registry, expected end of the schtasks line
{
	export MONO_REGISTRY_PATH=$(mktemp -d) HOME=$(mktemp -d)
	d="$MONO_REGISTRY_PATH/Users/.default/software/galralio/selsalio update center/parameters"
	mkdir -p "$d" && echo "<values>$2</values>" > "$d/values.xml"
	mono bin/UCSettingSchedule.exe $1
	ok grep -Eq "$3" <(tail -n1 "$HOME/schtasks.log")
}
v() { echo "<value name=\"$1\" type=\"string\">$2</value>"; }
check start "" "/MO 7 /ST (0[89]|1[0-9]|20):00$"
ok grep -q '"ResetSchedule"' "$d/values.xml"
check update "$(v ResetSchedule 1)" "/MO 7 /ST 12:00$"
check update "$(v ScheduleDay 3)$(v ScheduleHour 5)" "/MO 3 /ST 05:00$"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
