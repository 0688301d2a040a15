#!/bin/bash
# Starts the site with start.sh and uses edit.aspx and list.aspx as a browser does.
cd "$(dirname "$0")/.."
setsid bash start.sh > /tmp/faq-site.log 2>&1 &
site=$!
trap 'kill -- -$site' EXIT
url=http://127.0.0.1:8080
for i in $(seq 60); do curl -sf -o /dev/null $url/edit.aspx && break; sleep 1; done
passed=0 failed=0
check() { # NAME TEXT EXPECTED: passes when TEXT holds EXPECTED
  if [[ $2 == *"$3"* ]]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
row() { sqlite3 src/App_Data/faq.db "SELECT FAQID, FAQAnswer, OrderNumber, FAQCategory FROM FAQ WHERE FAQTitle = '$1'"; }
# post PAGE TITLE ANSWER ORDER CATEGORY [TARGET]: saves the form of PAGE, posted to TARGET or PAGE
post() {
  form=$(curl -s "$url/$1")
  state() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$form"; }
  curl -si "$url/${6:-$1}" --data-urlencode "__VIEWSTATE=$(state __VIEWSTATE)" \
    --data-urlencode "__EVENTVALIDATION=$(state __EVENTVALIDATION)" --data-urlencode "txtTitle=$2" \
    --data-urlencode "txtAnswer=$3" -d "txtOrderNumber=$4&ddlCategory=$5&btnSave=1"
}
n=$(date +%s%N)
title=add$n

check "add redirects to list.aspx" "$(post edit.aspx $title $'a\r\n\r\nb' 5 0102)" "Location: /list.aspx"
id=$(row $title | cut -d'|' -f1)
check "add stores the answer as encoded paragraphs" "$(row $title)" \
  "$id|&lt;p&gt;a&lt;/p&gt;&lt;p&gt;&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;|5|0102"
check "list links the entry to its edit URL" "$(curl -s $url/list.aspx)" \
  "<a href='edit.aspx?mode=upt&amp;id=$id'>$title</a>"

form=$(curl -s "$url/edit.aspx?mode=upt&id=$id")
check "edit shows the stored entry" "$form" "value=\"$title\""
check "edit shows the stored category" "$form" 'selected="selected" value="0102"'
check "edit shows the answer as lines" "$form" $'>\r\na\r\n\r\nb</textarea>'
post "edit.aspx?mode=upt&id=$id" edit$n c 7 0103 > /dev/null
check "edit saves the entry" "$(row edit$n)" "$id|&lt;p&gt;c&lt;/p&gt;|7|0103"

check "an order number that is no integer alerts" "$(post edit.aspx bad$n c x 0101)" "alert('排序号必须为正整数')"
check "an order number that is no integer stores nothing" "[$(row bad$n)]" "[]"
check "an id that is not a number is not found" "$(curl -s "$url/edit.aspx?mode=upt&id=x")" "record not found"
check "an id of no entry is not found" "$(curl -s "$url/edit.aspx?mode=upt&id=99999999")" "record not found"
check "a save that throws says so" "$(post edit.aspx t c 1 0101 "edit.aspx?mode=upt&id=0")" "保存失败"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
