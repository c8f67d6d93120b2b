#!/bin/bash
# Stand-in for the product's update site, which can't be had here: serves on 127.0.0.1 the
# update page (index.html) and the plain version file (version.txt) that Update_Url and
# Update_Url2 point at. Usage: stubs/update-server.sh VERSION [PORT]
set -e
version="${1:?usage: $0 VERSION [PORT]}"
dir="$(mktemp -d)"
printf '<html><body><span><strong>Current version:</strong> %s</span></body></html>\n' "$version" > "$dir/index.html"
printf '%s\n' "$version" > "$dir/version.txt"
exec python3 -m http.server "${2:-8765}" --bind 127.0.0.1 --directory "$dir"
