# Checks the rows and Count of each job over HTTP
setsid bash run.sh >/dev/null 2>&1 &
trap "kill -- -$!" EXIT
passed=0 failed=0
check() {
  curl -s --retry 9 --retry-connrefused "localhost:9000/api/Orders/$1" | grep -qx "{\"Items\":\[$2\],\"Count\":$3}" && ((++passed)) || ((++failed))
}
check "GetOrders?\$inlinecount=allpages&\$orderby=Freight+desc&\$filter=substringof('France',ShipCountry)&\$skip=1" '{"OrderID":10248,[^{]*' 2
check "GetOrders?\$filter=ShipCountry+eq+'Brazil'+or+Freight+gt+40&\$top=1" '{"OrderID":10250,[^{]*' 3
check GetSome '{"EmployeeID":4,[^{]*},{"EmployeeID":5,[^{]*' 2
echo "$passed passed, $failed failed"
[ $failed = 0 ]
