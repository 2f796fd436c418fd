// Stand-in for the game server's order service: order ids are made here, of the length the
// platform asks for, instead of by the server.
using System;
using UnityEngine;

public class NetManager
{
    private static NetManager me;
    public static NetManager Instance
    {
        get
        {
            if (me == null)
            {
                me = new NetManager();
            }
            return me;
        }
    }

    public bool NetConnected = true;
    private System.Random random = new System.Random();

    public void OrderId(IAPManager.IapType type, string name, float price, int length, Action<string> callback)
    {
        char[] digits = new char[length];
        for (int i = 0; i < length; i++)
        {
            digits[i] = (char)('0' + random.Next(10));
        }
        string orderId = new string(digits);
        Debug.Log("NetManager: order " + orderId + " for " + name + " at " + price);
        callback(orderId);
    }

    public void OrderResult(string orderId)
    {
        Debug.Log("NetManager: order " + orderId + " paid");
    }
}
