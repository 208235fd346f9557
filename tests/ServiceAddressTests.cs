/*
 * Checks that each of the four service addresses set through ServerAddress.Instance is stored and
 * read back by ServiceAddressDA, and that GetAdsAddress returns the stored ads address.
 */
using DataEntity;
using Xunit;

namespace RecipleModule.Tests
{
    public class ServiceAddressTests
    {
        [Fact]
        public void AddressesSavedThroughServerAddressAreReadBack()
        {
            using (TestDatabase db = new TestDatabase())
            {
                ServerAddress.Instance.SetAdsAddress("http://localhost:9001/Ads");
                ServerAddress.Instance.SetRecipleAddress("http://localhost:9001/Reciple");
                ServerAddress.Instance.SetFoodAddress("http://localhost:9001/Food");
                ServerAddress.Instance.SetConfigureAddress("http://localhost:9001/Configure");

                Address address = new ServiceAddressDA().GetServiceAddress();
                Assert.Equal("http://localhost:9001/Ads", address.AdsServiceAddress);
                Assert.Equal("http://localhost:9001/Reciple", address.RecipleServiceAddress);
                Assert.Equal("http://localhost:9001/Food", address.FoodServiceAddress);
                Assert.Equal("http://localhost:9001/Configure", address.ConfigureServiceAddress);
                // Reading back through the singleton shows that the setter and the getter agree on
                // the stored ads value.
                Assert.Equal("http://localhost:9001/Ads", ServerAddress.Instance.GetAdsAddress());
            }
        }
    }
}
