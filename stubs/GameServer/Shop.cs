// The game server's shop: buying an item by its order of the price table (bugStage) and confirming a
// carrier billing payment (Test8).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using LitJson;

public partial class GameServer
{
	/// <summary>An order of the price table: so many of an item for a price in coins (32) or diamonds (31).</summary>
	class Order { public int item, number, price, currency; }

	/// <summary>The price table the game ships (GameData/config/PriceInfo.xml), by order id.</summary>
	static Dictionary<int, Order> Orders()
	{
		Dictionary<int, Order> orders = new Dictionary<int, Order>();
		XmlDocument xml = new XmlDocument();
		xml.Load(Path.Combine(UnityEngine.Resources.root, GameData.priceXML));
		foreach (XmlElement e in xml.SelectNodes("Root/ITEM"))
			orders[int.Parse(e.GetAttribute("orderid"))] = new Order { item = int.Parse(e.GetAttribute("itemsid")), number = int.Parse(e.GetAttribute("itemNumber")), price = int.Parse(e.GetAttribute("itemprice")), currency = int.Parse(e.GetAttribute("itemCurrency")) };
		return orders;
	}

	partial void RegisterShop()
	{
		Dictionary<int, Order> orders = Orders();
		// djlx is the order id, sl the number of items wanted; the price is that of the order's number.
		Handle(JsonRequestType.JsonRequest_bugStage, (p, r) =>
		{
			Need(p);
			Order o;
			if (!orders.TryGetValue((int)r["djlx"], out o)) throw new Refusal("302", "没有这件商品");
			int cost = o.price * (int)r["sl"] / o.number;
			if ((o.currency == 31 ? p.diamond : p.gold) < cost) throw new Refusal("302", o.currency == 31 ? "钻石不足" : "元素币不足");
			if (o.currency == 31) p.diamond -= cost; else p.gold -= cost;
			int count;
			if (o.item == 32) count = p.gold += (int)r["sl"];
			else if (o.item == 31) count = p.diamond += (int)r["sl"];
			else { p.items.TryGetValue(o.item, out count); p.items[o.item] = count += (int)r["sl"]; }
			return new JsonResponse_bugStage { djlx = o.item, sl = count, jbxh = p.gold, zsxh = p.diamond };
		});
		// A carrier billing receipt names its product: "zsN" is N diamonds, "ykN" the monthly card.
		Handle(JsonRequestType.JsonRequest_Test8, (p, r) =>
		{
			Need(p);
			Match m = Regex.Match((string)r["productCode"], "^(zs|yk)([0-9]+)$");
			if ((string)r["pt"] != "android" || !m.Success) throw new Refusal("135", "无法确认这笔支付");
			if (m.Groups[1].Value == "zs") p.diamond += int.Parse(m.Groups[2].Value); else { p.monthly = 1; p.cardEnd = Today().AddDays(30); }
			return new JsonResponse_Test8 { id = "支付成功", jl = Items(p) };
		});
	}
}
