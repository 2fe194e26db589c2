#!/bin/bash
# Starts the shop, checks each job over HTTP, stops what it started.
cd "$(dirname "$0")/.."
j=/tmp/osp-cookies$$
trap 'kill $(cat /tmp/osp-mono.pid /tmp/osp-nginx.pid) 2>/dev/null; rm -f $j' EXIT
./start >/dev/null || { echo "0 passed, 1 failed"; exit 1; }
u=http://127.0.0.1:8080 p=0 f=0
ok() { if "${@:2}"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
has() { curl -s -b $j -c $j -w '\n=> %{redirect_url}' "${@:2}" | grep -q -- "$1"; }
lacks() { ! has "$@"; }
sql() { PGPASSWORD=osp psql -h localhost -U osp osp -qtA "${@:2}" <<< "$1"; }

ok home has 'href="/Customer/Signup"' $u/

n=c$(date +%s%N) c=$(sql "INSERT INTO \"Items\" (\"Category\", \"Price\", \"Pic\") VALUES ('Hijab', '120', 'h.png') RETURNING \"ItemCode\"")
ok signup has 'account is made' -d "Name=$n&Email=$n@osp&Password=pw" $u/Customer/Sign
ok signup-taken has 'action="/Customer/Sign"' -d "Name=$n&Email=$n@osp&Password=pw" $u/Customer/Sign
ok signup-hash test "$(sql "SELECT \"Password\" FROM \"Customers\" WHERE \"Name\" = :'n'" -v n=$n)" != pw
ok login has "Welcome $n@osp" -d "Email=$n@osp&Password=pw" $u/Customer/Log
ok login-wrong has "=> $u/Customer/Login" -d "Email=$n@osp&Password=no" $u/Customer/Log
for k in Hijab Underscarves Accessories; do ok $k has "CategoryName=$k" $u/Customer/$k; done
ok category has "value=\"$c\"" "$u/Customer/Category?CategoryName=Hijab"
ok category-other lacks "value=\"$c\"" "$u/Customer/Category?CategoryName=Accessories"
id=$(sql "SELECT \"CustId\" FROM \"Customers\" WHERE \"Name\" = :'n'" -v n=$n)
ok cart has "3 x 120 = 360" -d "ItemId=$c&CustomerId=$id&Quantity=3" $u/Customer/Cart
ok cart-error has 'an error occurred' -d "ItemId=$c&CustomerId=0&Quantity=1" $u/Customer/Cart
o=$(sql "INSERT INTO \"Customers\" (\"Name\") VALUES ('other') RETURNING \"CustId\"")
ok cart-other has 'an error occurred' -d "ItemId=$c&CustomerId=$o&Quantity=1" $u/Customer/Cart
ok contact has 'Contact us' $u/Customer/ContactUs
ok about has 'online shop' $u/Customer/AboutUs

a=$u/Admin pic=osp-test$$.png
ok AdItem-anon has "=> $a\$" -d Category=Hijab $a/AdItem
for m in UpdItem DelItem; do ok $m-anon has "=> $a\$" -d "ItemCode=$c&Code=$c&Price=1" $a/$m; done
ok profile-anon lacks admin@osp.com $a/Profile
sql "DELETE FROM \"Items\" WHERE \"ItemCode\" = :c; DELETE FROM \"Customers\" WHERE \"CustId\" IN (:id, :o)" -v c=$c -v id=$id -v o=$o
ok admin-login has "=> $a/Pannel" -d 'Email=admin@osp.com&Password=admin' $a/Login
ok admin-wrong has "=> $a\$" -d 'Email=admin@osp.com&Password=no' $a/Login
for m in Index:Login Pannel:AddItem Pannel:Update Pannel:Delete Pannel:ViewDetails Update:UpdateItem Delete:DeleteItem ViewDetails:ViewItems ViewDetails:Profile ViewItems:ViewAll ViewItems:Search AddItem:AdItem UpdateItem:UpdItem DeleteItem:DelItem Search:ViewSingleItem; do
    ok "menu $m" has "/Admin/${m#*:}\"" $a/${m%:*}
done
echo add >/tmp/$pic
ok add has "=> $a/Pannel" -F Category=Underscarves -F Price=45 -F File=@/tmp/$pic $a/AdItem
ok add-pic cmp -s /tmp/$pic src/Content/pics/$pic
c=$(sql "SELECT \"ItemCode\" FROM \"Items\" WHERE \"Pic\" = :'pic'" -v pic=$pic)
ok view-all has "<p>$c Underscarves 45 " $a/ViewAll
ok search has "<p>$c Underscarves 45 " "$a/ViewSingleItem?Code=$c"
ok search-unknown has "=> $a/Pannel" "$a/ViewSingleItem?Code=0"
echo update >/tmp/$pic
ok update has "=> $a/Pannel" -F ItemCode=$c -F Category=Accessories -F Price=50 -F File=@/tmp/$pic $a/UpdItem
ok update-db test "$(sql "SELECT \"Category\" || \"Price\" FROM \"Items\" WHERE \"ItemCode\" = :c" -v c=$c)" = Accessories50
ok delete-bad has "=> $a\$" -d Code=x $a/DelItem
ok delete has "=> $a/Pannel" -d Code=$c $a/DelItem
ok delete-gone lacks "<p>$c " $a/ViewAll
ok profile has '<p>admin@osp.com</p>' $a/Profile
rm -f /tmp/$pic src/Content/pics/$pic

echo "$p passed, $f failed"
[ $f = 0 ]
