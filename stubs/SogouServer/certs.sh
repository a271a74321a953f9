#!/usr/bin/env bash
# Stand-in for Sogou's servers, written for TelteTor: the certificates of its HTTPS side.
#
#   bash certs.sh DIR
#
# Makes, once, in DIR: a CA (ca.key, ca.crt) and, signed by it, the certificate the proxy front shows for
# Sogou's hosts (CN auth.p4p.sogou.com, also named xuri.p4p.sogou.com, p4p.sogou.com, www.sogou.com,
# m.sogou.com) as host.pfx (PKCS#12, password "teltetor", 3DES so that Mono reads it). Then it trusts the CA
# for Mono (cert-sync --user: ~/.config/.mono/new-certs/Trust). Files that are there are kept.
set -euo pipefail
dir=${1:?usage: certs.sh DIR}
mkdir -p "$dir"
cd "$dir"
if [ ! -s ca.crt ] || [ ! -s ca.key ]; then
  # A name of its own per CA: cert-sync files CAs by subject, so a second CA of the same name would replace the first.
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -subj "/CN=TelteTor Sogou stand-in CA $(openssl rand -hex 4)" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
    -keyout ca.key -out ca.crt 2>/dev/null
  rm -f host.pfx
fi
if [ ! -s host.pfx ]; then
  openssl req -newkey rsa:2048 -nodes -sha256 -subj "/CN=auth.p4p.sogou.com" -keyout host.key -out host.csr 2>/dev/null
  printf '%s\n' "subjectAltName=DNS:auth.p4p.sogou.com,DNS:xuri.p4p.sogou.com,DNS:p4p.sogou.com,DNS:www.sogou.com,DNS:m.sogou.com" \
    "basicConstraints=CA:FALSE" "keyUsage=critical,digitalSignature,keyEncipherment" "extendedKeyUsage=serverAuth" > host.ext
  openssl x509 -req -sha256 -days 825 -in host.csr -CA ca.crt -CAkey ca.key -CAcreateserial -extfile host.ext -out host.crt 2>/dev/null
  openssl pkcs12 -export -in host.crt -inkey host.key -out host.pfx -passout pass:teltetor \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
fi
cert-sync --quiet --user ca.crt
