using Newtonsoft.Json.Linq;
using obrevex.protocol;
using Xunit;

namespace lms.Tests
{
    [Collection("master")]
    public class RestFunctionsTests
    {
        private readonly MasterNetwork net;

        public RestFunctionsTests(MasterNetwork net)
        {
            this.net = net;
        }

        [Fact]
        public void GetAndTheThreePostFormsReachTheMasterAndAWrongLoginIsRefused()
        {
            string api = "http://" + net.MasterIp + "/iolink/v1/";
            string value = api + "devices/Master1Port1/parameters/64/value";
            string identification = api + "masters/1/identification";
            int[] Read() => JObject.Parse(RestFunctions.MakeHttpGetRequest(value))["value"].ToObject<int[]>();

            // GET gives the body, or null on an error.
            Assert.Equal("EXM-800", (string)JObject.Parse(RestFunctions.MakeHttpGetRequest(identification))["productId"]);
            Assert.Null(RestFunctions.MakeHttpGetRequest(api + "masters/1/nothing"));

            // POST with a body: taken with the right login (no body back), refused with a wrong one.
            int[] original = Read();
            string dump = "unset";
            RestFunctions.MakeHttpPostRequest(value, "{\"value\":\r\n\t[0, 42]}", ref dump, true, MasterNetwork.User, MasterNetwork.Password);
            Assert.Equal("", dump);
            Assert.Equal(new[] { 0, 42 }, Read());
            RestFunctions.MakeHttpPostRequest(value, "{\"value\":[0,43]}", ref dump, true, MasterNetwork.User, "wrong");
            Assert.Equal("Unauthorized", dump);
            Assert.Equal(new[] { 0, 42 }, Read());
            RestFunctions.MakeHttpPostRequest(value, "{\"value\":[" + string.Join(",", original) + "]}", ref dump, true, MasterNetwork.User, MasterNetwork.Password);
            Assert.Equal(original, Read());

            // POST without a body: answered with the right login; a refusal gives its status.
            dump = "unset";
            RestFunctions.MakeHttpPostRequest(identification, ref dump, MasterNetwork.User, MasterNetwork.Password);
            Assert.Equal("", dump);
            dump = "unset";
            RestFunctions.MakeHttpPostRequest(identification, ref dump, MasterNetwork.User, "wrong");
            Assert.Equal("Unauthorized", dump);

            // POST with login only: the body, or null when refused.
            Assert.Equal("", RestFunctions.MakeHttpPostRequest(identification, MasterNetwork.User, MasterNetwork.Password));
            Assert.Null(RestFunctions.MakeHttpPostRequest(identification, MasterNetwork.User, "wrong"));
        }
    }
}
