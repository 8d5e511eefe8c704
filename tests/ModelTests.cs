/*
 * Checks that a profile response binds to ZooplaCoUkUser with the site's own property names, such
 * as has_phone and the capitalised Pincode key.
 */
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ProfileBindsAsTheSiteSpellsIt()
        {
            string json = @"{""data"":{""name"":""Ann"",""has_phone"":true,""id"":7,""locations"":[1],
                ""images"":[{""external_id"":""a1"",""id"":9000000000,""url"":""1.jpg""}],
                ""showroom_address"":{""Pincode"":""73301"",""addressLine1"":""1 Main St"",""city"":""Austin""}}}";
            ZooplaCoUkUserData data = JsonConvert.DeserializeObject<ZooplaCoUkUser>(json).data;
            Assert.Equal(("Ann", true, 7), (data.name, data.has_phone, data.id));
            // 9000000000 is above the int range, so the image id binds only as a long.
            Assert.Equal((9000000000L, "1.jpg"), (data.images[0].id, data.images[0].url));
            Assert.Equal(("73301", "1 Main St", "Austin"), (data.showroom_address.Pincode, data.showroom_address.addressLine1, data.showroom_address.city));
        }
    }
}
