using UnityEngine;

/// <summary>
/// Thin static wrappers over PlayerPrefs for int, string and float values.
/// </summary>
public class SaveData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// 保存Int数据
    /// </summary>
    /// <param name="name">String(key值)</param>
    /// <param name="va">Int(保存数据)</param>
    public static void SetData(string name, int va)
    {
        // PlayerPrefs keeps one value per key, so reusing a key with another type overwrites it.
        PlayerPrefs.SetInt(name, va);
    }
    /// <summary>
    /// 保存String数据
    /// </summary>
    /// <param name="name">String(key值)</param>
    /// <param name="va">String(保存数据)</param>
    public static void SetData(string name, string va)
    {
        PlayerPrefs.SetString(name, va);
    }
    /// <summary>
    /// 保存Float数据
    /// </summary>
    /// <param name="name">String(key值)</param>
    /// <param name="va">Float(保存数据)</param>
    public static void SetData(string name, float va)
    {
        PlayerPrefs.SetFloat(name, va);
    }
}
