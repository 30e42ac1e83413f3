/*
 * Serializes the model classes below to JSON and parses JSON back into them through thin static
 * wrappers over LitJson's JsonMapper. Start turns a Person2 with a nested PersonMessage into a
 * string, parses it back, then parses a text whose pm is an array into Person3. Field names and
 * shapes drive the mapping, so the target type must match the JSON's structure.
 */
using LitJson;
using UnityEngine;

public class JsonHttp : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Test<int> test = new Test<int>(2);

		Test<string> ttt = new Test<string>("hello world");

		Person2 p2 = new Person2 ();
		p2.name = "123";
		p2.sax = "324";
		PersonMessage pm;

		pm = new PersonMessage();
		pm.PM1 = "fagag";
		pm.PM2 = "faga35133";
		p2.pm = pm;
		string p2str = ResolveJson<Person2> (p2);
		string pmstr = ResolveJson<PersonMessage> (pm);
		Person2 getp2 = MergeJson<Person2> (p2str);
		// Here pm is a JSON array of two objects, so it fits Person3's PersonMessage[] field and
		// not Person2's single pm.
		p2str = "{\"name\":\"123\",\"sax\":\"324\",\"pm\":[{\"PM1\":\"fagag\",\"PM2\":\"faga35133\"},{\"PM1\":\"fagag23\",\"PM2\":\"faga33\"}]}";
		Person3 getp23 = MergeJson<Person3> (p2str);
		PersonMessage getpm = MergeJson<PersonMessage> (pmstr);
		JsonResponse_CheckUpdate p3 = new JsonResponse_CheckUpdate();
		p3.bb = 1;
		p3.bdz = "http://203.0.113.10:8091/BallBeta2.jar";
		p3.rdz = "http://203.0.113.10:8091/jboss-as-7.1.0.Final.zip";
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public static string ResolveJson<T> (T jsonobject)
	{
		return JsonMapper.ToJson (jsonobject);
	}

	public static string ResolveJson2 (JsonResponse_CheckUpdate p)
	{
		return JsonMapper.ToJson (p);
	}

	public static string ResolveJson(JsonRequest_CheckUpdate p)
	{
		return JsonMapper.ToJson(p);
	}

	public static T MergeJson<T> (string jsonstr)
	{
		return JsonMapper.ToObject<T> (jsonstr);
	}

	/// <summary>
	/// C# picks this overload over MergeJson&lt;T&gt; when no type argument is given, since T
	/// cannot be inferred from a string.
	/// </summary>
	public static Person2 MergeJson (string jsonstr)
	{
		return JsonMapper.ToObject<Person2> (jsonstr);
	}

	string PersonToJson ()
	{
		Person ps = new Person ();
		ps.name = "hello";
		ps.sax = "man";
		ps.pm = new PersonMessage[1];
		ps.pm [0].PM1 = "123";
		ps.pm [0].PM2 = "456";

		return JsonMapper.ToJson (ps);
	}

	void JsonToPerson (string jsonstr)
	{
		Person ps = JsonMapper.ToObject<Person> (jsonstr);
	}
}

public class Test<T>
{
	public T obj;

	public Test (T obj)
	{
		this.obj = obj;
	}
}

public class Person
{
	public string name;
	public string sax;
	public PersonMessage[] pm;

	public Person ()
	{
	}
}

public class Person2
{
	public string name;
	public string sax;
	public PersonMessage pm;

	public Person2 ()
	{
	}
}

public class Person3
{
	public string name;
	public string sax;
	public PersonMessage[] pm;

	public Person3 ()
	{
	}
}
