/*
 * Checks that a nested Person2 survives ResolveJson followed by MergeJson, and that MergeJson
 * fills a PersonMessage array inside Person3 from JSON text.
 */
using Xunit;

public class JsonHttpTests
{
	[Fact]
	public void NestedMessageAndArrayRoundTripAsJsonHttpStartRunsThem()
	{
		Person2 p2 = new Person2 { name = "123", sax = "324", pm = new PersonMessage { PM1 = "fagag", PM2 = "faga35133" } };
		Person2 back = JsonHttp.MergeJson<Person2>(JsonHttp.ResolveJson<Person2>(p2));
		Assert.Equal("324", back.sax);
		Assert.Equal("faga35133", back.pm.PM2);

		Person3 p3 = JsonHttp.MergeJson<Person3>("{\"name\":\"123\",\"sax\":\"324\",\"pm\":[{\"PM1\":\"fagag\",\"PM2\":\"faga35133\"},{\"PM1\":\"fagag23\",\"PM2\":\"faga33\"}]}");
		Assert.Equal(2, p3.pm.Length);
		Assert.Equal("fagag23", p3.pm[1].PM1);
	}
}
