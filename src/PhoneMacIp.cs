using System.Net.NetworkInformation;
using UnityEngine;

public class PhoneMacIp : MonoBehaviour
{
    /*确实是 详情见文档 Networkintra ce; https://msdn.microsoft.com/zh-cn/library/system.net.networkinformation.nwtworkintrace (v= VS.90 1.aspx*/
    public void GetMacAddress()
    {
        NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        // The text starts with the adapter count, written directly before the first entry with no
        // separator.
        strMac = networkInterfaces.Length.ToString();
        foreach (NetworkInterface nI in networkInterfaces)
        {
            // GetPhysicalAddress prints as bare hex digits with no separators and may be empty for
            // adapters without a hardware address.
            strMac += string.Format("Name = {0};  Des = {1};  Type = {2};  Mac = {3}\n", nI.Name, nI.Description, nI.NetworkInterfaceType.ToString(), nI.GetPhysicalAddress().ToString());
        }//End ForEach

    } //End Function

   string strMac = "fgd";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

        if (GUI.Button(new Rect(320, 20, 300, 100), "getMac"))
        {
            // Cleared first so the "fgd" default or a previous listing does not get mixed into the
            // new output.
            strMac = string.Empty;
            GetMacAddress();
        }
        // The text area caps input at 1000 characters.
        GUI.TextArea(new Rect(10, 10, 200, 500), strMac, 1000);
    }
}
