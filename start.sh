#!/usr/bin/env bash
# Starts EltaRia (EltaRia.WindowsUI/bin/Debug/EltaRia.WindowsUI.exe) under Mono on $DISPLAY, with the
# SQL Server stand-in (stubs/SqlServer) running for it, and stops the stand-in when the program ends.
# Builds nothing but the ODBC text driver stand-in (stubs/TextOdbc) that File > Import reads CSV files
# through: build the rest first with `dotnet build EltaRia.sln`.
# On first use it creates the practice that the program's config names ("EltaRia" in
# EltaRia.WindowsUI.exe.config) the way the new practice wizard does (EltaRiaPractice.CreatePractice,
# then the practice saved), with its practice file in ~/.local/share/EltaRia; its first user is admin,
# password admin.
set -euo pipefail
cd "$(dirname "$0")"
bin="$PWD/EltaRia.WindowsUI/bin/Debug"
data="${XDG_DATA_HOME:-$HOME/.local/share}/EltaRia"
export MONO_IOMAP=all
bash stubs/TextOdbc/build.sh
export ODBCSYSINI="$PWD/stubs/TextOdbc"

bash stubs/SqlServer/start.sh
trap 'bash stubs/SqlServer/stop.sh' EXIT

# The wizard's steps, run by Mono's C# shell under a copy of the program's config.
helper="$(mktemp -d)"
cp /usr/lib/mono/4.5/csharp.exe "$helper/"
cp "$bin/EltaRia.WindowsUI.exe.config" "$helper/csharp.exe.config"
mkdir -p "$data"
cat > "$helper/practice.cs" <<CS
using EltaRia.BusinessLayer;
using EltaRia.Settings;
var b = new System.Data.SqlClient.SqlConnectionStringBuilder(Database.SWConnection);
string name = b.InitialCatalog;
string master = EltaRiaDatabase.BuildConnectionString(b.DataSource, name, b.UserID, b.Password, b.IntegratedSecurity, true);
try {
  if (!DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase))) {
    Console.WriteLine("Creating the practice " + name + " (practice file in $data)...");
    new EltaRiaPractice().CreatePractice("$data", name, name, Database.SWConnection);
    Practice practice = Practice.NewPractice();
    practice.PracticeName = name;
    practice.PracticeFilePath = "$data";
    practice.Save();
  }
} catch (Exception e) { Console.Error.WriteLine(e); Environment.Exit(1); }
CS
mono "$helper/csharp.exe" -r:"$bin/Csla.dll" -r:"$bin/EltaRia.DatabaseScripts.dll" \
  -r:"$bin/EltaRia.BusinessLayer.dll" -r:System.Data "$helper/practice.cs"
rm -rf "$helper"

mono "$bin/EltaRia.WindowsUI.exe"
