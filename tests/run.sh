#!/bin/bash
# Starts the site with start.sh, checks its pages and calls with curl, and stops it.
cd "$(dirname "$0")/.."
log=$(mktemp) jar=$(mktemp) run=$(date +%s%N) site=http://127.0.0.1:8080 pass=0 fail=0
./start.sh >"$log" 2>&1 & pid=$!
for i in $(seq 600); do
    curl -sf -o /dev/null $site/ && break
    kill -0 $pid 2>/dev/null && [ $i != 600 ] || { cat "$log"; curl -s $site/ | head -c 3000; kill $pid 2>/dev/null; echo "0 passed, 1 failed"; exit 1; }
    sleep 2
done
export PGPASSWORD=ead_final
q() { psql -qtA -h 127.0.0.1 -U ead_final -d databasemdf -c "$1"; }
get() { curl -s -L -b "$jar" -c "$jar" "$site/$@"; }
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1"; fi; }
signup() { get Home/SignUp -F name=Tester -F username=u$run -F age=30 -F SecurityQuestions=2 -F secretAnswer=rex "$@"; }
count() { q "SELECT count(*) FROM \"$1\" WHERE $2"; }

# Home page and its JSON calls
q "INSERT INTO \"LatestProjects\" (\"trainId\", category, \"imageName\") VALUES ('h$run', 'Z${run}cat', 'default.jpg')"
q "INSERT INTO \"Customers\" (name, username, password, email, age, \"secretQuestion\", \"secretAnswer\") VALUES ('Q', 'q', 'password1', 'q$run@x.com', 20, 'Which?', 'a')"
check "home page lists a project" 'get | grep -q "h$run Z${run}cat"'
check "GetResults finds a category by its prefix" '[ "$(get "Home/GetResults?query=Z$run")" = "\"Z${run}cat\"" ]'
check "GetResults answers nothing to an empty query" '[ -z "$(get "Home/GetResults?query=")" ]'
check "GetAns gives the question" '[ "$(get "Home/GetAns?email=q$run@x.com")" = "\"Which?\"" ]'
check "GetAns answers nothing to an unknown email" '[ -z "$(get "Home/GetAns?email=none$run@x.com")" ]'

# Accounts
check "sign up with a picture" 'signup -F email=u$run@x.com -F password=secret123 -F "picture=@README.md;filename=default.jpg" | grep -q "<b>u$run</b>"'
p=$(q "SELECT path FROM \"Customers\" WHERE email = 'u$run@x.com'")
check "sign up stores the question and the picture beside the default one" '[ "$(q "SELECT \"secretQuestion\" FROM \"Customers\" WHERE email = '"'u$run@x.com'"'")" = "What is the name of your first best friend?" ] && cmp -s README.md src/Content/img/$p && git diff --quiet src/Content'
check "sign up with a page as picture" 'signup -F email=v$run@x.com -F password=secret123 -F "picture=@README.md;filename=v.aspx" | grep -q "Please choose" && [ $(count Customers "email = '"'v$run@x.com'"'") = 0 ]'
check "sign up with a taken email" 'signup -F email=u$run@x.com -F password=secret123 | grep -q "already registered" && [ $(count Customers "email = '"'u$run@x.com'"'") = 1 ]'
check "sign up with a short password" 'signup -F email=s$run@x.com -F password=short | grep -q "at least 8 characters" && [ $(count Customers "email = '"'s$run@x.com'"'") = 0 ]'
check "log in" 'get Home/Login -d "email=u$run@x.com&password=secret123" | grep -q "<b>u$run</b>"'
check "log out" 'get Home/Logout | grep -q "<b></b>"'
check "log in with a wrong password" 'get Home/Login -d "email=u$run@x.com&password=wrong1234" | grep -q "Wrong email or password"'
check "recover the password" 'new=$(get Home/ForgotPassword -d "email=u$run@x.com&Answer=rex" | sed -n "s/.*new password: \(.*\)<.*/\1/p") && get Home/Login -d "email=u$run@x.com&password=$new" | grep -q "<b>u$run</b>"'
check "recover with a wrong answer" 'get Home/ForgotPassword -d "email=u$run@x.com&Answer=cat" | grep -q "Wrong answer"'
check "recover for an unknown email" 'get Home/ForgotPassword -d "email=none$run@x.com&Answer=rex" | grep -q "No email id exists"'

# Admin
check "sign up without a picture" 'signup -F email=a$run@x.com -F password=secret123 -F "picture=@/dev/null;filename=" >/dev/null; [ $(count Customers "email = '"'a$run@x.com' AND path = 'default.jpg'"'") = 1 ]'
add() { get Admin/AddNewProjects -F "category=C$run" "$@"; }
check "a customer can't add a project" 'add -F trainId=n$run >/dev/null; [ $(count LatestProjects "\"trainId\" = '"'n$run'"'") = 0 ]'
q "INSERT INTO \"Admins\" (email) VALUES ('a$run@x.com')"
check "an admin lands on the admin page" 'get Home/Login -d "email=a$run@x.com&password=secret123" | grep -q "Add a new project"'
check "add a project with an image" 'add -F trainId=t$run -F "image=@README.md;filename=default.jpg" | grep -q "was added" && i=$(q "SELECT \"imageName\" FROM \"LatestProjects\" WHERE \"trainId\" = '"'t$run'"'") && cmp -s README.md src/Content/img/portfolio/$i && git diff --quiet src/Content && get | grep -q "t$run C$run"'
check "add a project with a page as image" 'add -F trainId=v$run -F "image=@README.md;filename=v.aspx" | grep -q "Please choose" && [ $(count LatestProjects "\"trainId\" = '"'v$run'"'") = 0 ]'
check "add a project with a taken trainId" 'add -F trainId=t$run >/dev/null; [ $(count LatestProjects "\"trainId\" = '"'t$run'"'") = 1 ]'
check "add a project without a trainId" 'add -F trainId= | grep -q "Please provide the Train Id" && [ $(count LatestProjects "category = '"'C$run'"'") = 1 ]'
check "an admin logs out" 'get Home/Logout | grep -q "<b></b>"'

rm -f src/Content/img/$p src/Content/img/portfolio/$i "$jar" "$log"
git checkout -q src/Content
kill $pid; wait $pid
echo "$pass passed, $fail failed"
[ $fail = 0 ]
