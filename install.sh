#!/usr/bin/env bash
# The install step: builds everything and lays out the install folder the way the Windows
# installer would: the programs with config/ beside them, the registry values they read (Mono keeps
# HKLM in /etc/mono/registry), Ghostscript and the Arial font where the code looks for them, and
# install/run, which starts a program with the environment the code reads, as its own process name.
# Usage: ./install.sh [install folder]   (default: ./install)
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
target=$(mkdir -p "${1:-$here/install}" && cd "${1:-$here/install}" && pwd)

dotnet build "$here/Renvirel.sln" -c Release -v q -nologo
for project in TelleTia/bin/Release/net48 CyvaNia/bin/Release/net48; do
  [ -d "$here/$project" ] && cp -r "$here/$project/." "$target/"
done
rm -rf "$target/config" && cp -r "$here/config" "$target/config"
mkdir -p "$target/temp" "$target/appdata"

# HKLM\Software\Wow6432Node\Renvirel (PROCESSOR_ARCHITECTURE=AMD64) and Ghostscript's GS_DLL,
# whose root (two levels up) holds bin/gswin64c.
# gswin64c hands on to Debian's gs with the Windows path separators of the arguments turned into
# "/" (MONO_IOMAP maps them for the program's own file access, not for the programs it starts), and
# without .setpdfwrite, an operator of Ghostscript 9 that Ghostscript 10 no longer has.
gsroot="$target/ghostscript"
mkdir -p "$gsroot/bin" && rm -f "$gsroot/bin/gswin64c"
cat > "$gsroot/bin/gswin64c" <<'GS'
#!/usr/bin/env bash
args=()
for arg in "$@"; do arg="${arg//\\//}"; args+=("${arg//.setpdfwrite /}"); done
exec /usr/bin/gs "${args[@]}"
GS
chmod +x "$gsroot/bin/gswin64c"
registry=/etc/mono/registry/LocalMachine
mkdir -p "$registry/software/wow6432node/renvirel" "$registry/software/gpl ghostscript/9.14"
cat > "$registry/software/wow6432node/renvirel/values.xml" <<XML
<values>
<value name="InstallDir" type="string">$target</value>
<value name="RootDirectory" type="string">Renvirel</value>
<value name="VersionType" type="string">${VERSION_TYPE:-Release}</value>
</values>
XML
cat > "$registry/software/gpl ghostscript/9.14/values.xml" <<XML
<values>
<value name="GS_DLL" type="string">$gsroot\\bin\\gsdll64.dll</value>
</values>
XML

# c:\WINDOWS\Fonts\arial.ttf, relative to the working directory: iTextSharp checks the name as it
# is, then opens it with the backslashes MONO_IOMAP=all turns into "/".
mkdir -p "$target/c:/WINDOWS/Fonts"
ln -sf /usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf "$target/c:/WINDOWS/Fonts/arial.ttf"
ln -sf /usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf "$target/c:\\WINDOWS\\Fonts\\arial.ttf"

# Under Mono every program's process name is that of the runtime binary: the code looks for the
# processes TelleTia and CyvaNia, so each program runs on a copy of mono named after it.
mkdir -p "$target/bin"
for program in TelleTia CyvaNia; do
  ln -f "$(readlink -f "$(command -v mono)")" "$target/bin/$program" 2>/dev/null || cp "$(readlink -f "$(command -v mono)")" "$target/bin/$program"
done

cat > "$target/run" <<RUN
#!/usr/bin/env bash
# Starts one of the installed programs as Windows would: from the install folder, with TEMP,
# APPDATA and PROCESSOR_ARCHITECTURE set. Usage: run TelleTia.exe [args] | run CyvaNia.exe [args] | run COMMAND
export TEMP="$target/temp" APPDATA="$target/appdata" PROCESSOR_ARCHITECTURE=AMD64 MONO_IOMAP=all
cd "$target"
# Any other command (e.g. the tests) runs in the same environment.
case "\$1" in
  *.exe) exec "$target/bin/\$(basename "\$1" .exe)" "\$@" ;;
  *) exec "\$@" ;;
esac
RUN
chmod +x "$target/run"
echo "installed in $target"
