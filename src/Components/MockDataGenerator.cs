/*
 * Builds a fixed set of "{{token}}" placeholder keys mapped to sample values. Most values are
 * random and come from a Bogus Faker with the "en" locale; a few are constant example.com links.
 * Each call to GenerateMockData draws fresh values, so two calls give different names, codes and
 * dates. The result is wrapped read-only, so callers cannot add or change tokens.
 */
using System.Collections.ObjectModel;
using Bogus;

namespace App_ConsoleDx.Components;

public class MockDataGenerator
{
    /// <summary>
    /// One faker serves the whole generator instance, and its random state advances with every
    /// value drawn from it.
    /// </summary>
    private readonly Faker faker = new("en");
    public IReadOnlyDictionary<string, string> GenerateMockData()
    {
        // The two coupon codes and the deep-link code are independent six-character alphanumeric
        // draws. The deep link starts with "&", so it reads as an extra query parameter, for
        // example "&coupon=a1b2c3". The coupon name is a product name, then a "$" price between
        // 0.99 and 10.00 with two decimals, then " OFF".
        Dictionary<string, string> mockData = new()
        {
            { "{{customer_name}}", faker.Name.FullName()},
            { "{{customer_phone}}", faker.Phone.PhoneNumber()},
            { "{{customer_email}}", faker.Internet.Email()},
            { "{{store_full_address}}", faker.Address.FullAddress()},
            { "{{store_street_address}}", faker.Address.StreetAddress(false)},
            { "{{store_city}}", faker.Address.City()},
            { "{{store_state}}", faker.Address.State()},
            { "{{store_phone}}", faker.Phone.PhoneNumber()},
            { "{{unsubscribe}}", "https://example.com/brand/unsubscribe"},
            { "{{single_use_coupon_code}}", faker.Random.AlphaNumeric(6)},
            { "{{coupon_code}}", faker.Random.AlphaNumeric(6)},
            { "{{single_use_coupon_code_expiration_date}}" , faker.Date.Future().ToShortDateString()},
            { "{{survey_link}}" , "https://example.com"},
            { "{{coupon_deep_link}}" , "&" + "coupon=" +faker.Random.AlphaNumeric(6)},
            { "{{coupon_name}}" , faker.Commerce.ProductName() + " " +  
           
                                            faker.Commerce.Price(0.99m, 10.0m, 2, "$")
                                    + " OFF"},

            { "{{store_name}}" , faker.Commerce.Department(3, false).ToString()},
            { "{{online_ordering_link}}" , "https://example.com/?id=Test"},
            { "{{anchor}}" , "&" + "anchor="},

        };
        // The read-only wrapper sits over the freshly built dictionary, which nothing else holds.
        return new ReadOnlyDictionary<string, string>(mockData);
    }
}
