/*
 * Holds one prop's data; the constructor parses only type and number, and int.Parse throws on
 * non-numeric text.
 */
using UnityEngine;

public class Props {
    public string name;
    public byte[] wanfa;
    public sbyte bushuoShijian;
    public sbyte FenshouShouji;
    public string shuoMing;
    public int type;
    public int number;
    public Props(string type,string number)
    {
        this.type = int.Parse(type);
        this.number = int.Parse(number);
    }
	
}
