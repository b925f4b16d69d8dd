// Stand-in for the offers/analytics SDK (a server SDK): it records and logs what the game sends,
// and DeliverOffer plays the server delivering a special offer.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpecialOffer
{
    public string id;
    public string product;       // product (SKU or item) id the offer is for
    public float countFactor = 1; // multiplies the amount the product gives
    public float priceFactor = 1; // multiplies the price of the product
    public long finishedTime;    // end of the offer, milliseconds since 1970-01-01 UTC
    [NonSerialized] public DateTime finishedAt;
}

public static class GameOfWhales
{
    public delegate void PushDeliveredHandler(SpecialOffer offer, string campID, string title, string message);

    public static event Action<SpecialOffer> OnSpecialOfferAppeared;
    public static event Action<SpecialOffer> OnSpecialOfferedDisappeared;
    public static event Action<SpecialOffer> OnFutureSpecialOfferAppeared;
    public static event PushDeliveredHandler OnPushDelivered;

    // Every call the game made, in order: the method name and its arguments.
    public static List<(string method, object[] args)> calls = new List<(string method, object[] args)>();
    static readonly Dictionary<string, SpecialOffer> offers = new Dictionary<string, SpecialOffer>();

    static GameOfWhales()
    {
        Engine.OnReset += () =>
        {
            calls.Clear();
            offers.Clear();
            OnSpecialOfferAppeared = null;
            OnSpecialOfferedDisappeared = null;
            OnFutureSpecialOfferAppeared = null;
            OnPushDelivered = null;
        };
    }

    static void Record(string method, params object[] args)
    {
        calls.Add((method, args));
        List<string> shown = new List<string>();
        foreach (object a in args)
        {
            if (a is System.Collections.IDictionary d)
            {
                List<string> pairs = new List<string>();
                foreach (System.Collections.DictionaryEntry e in d) pairs.Add(e.Key + "=" + e.Value);
                shown.Add("{" + string.Join(", ", pairs) + "}");
            }
            else shown.Add(a == null ? "null" : a.ToString());
        }
        Debug.Log("GameOfWhales." + method + "(" + string.Join(", ", shown) + ")");
    }

    public static string GetCurrentStore()
    {
        return Application.platform.ToString();
    }

    public static void Init(string store)
    {
        Record("Init", store);
    }

    public static void PushReacted(string camp)
    {
        Record("PushReacted", camp);
    }

    public static void InAppPurchased(string sku, float price, string currency, string transactionID, string receipt)
    {
        Record("InAppPurchased", sku, price, currency, transactionID, receipt);
    }

    public static void Converting(IDictionary<string, long> resources, string place)
    {
        Record("Converting", new Dictionary<string, long>(resources), place);
    }

    public static void Profile(IDictionary<string, object> parameters)
    {
        Record("Profile", new Dictionary<string, object>(parameters));
    }

    // The offer the server gave for this product, null if none.
    public static SpecialOffer GetSpecialOffer(string productID)
    {
        SpecialOffer offer;
        offers.TryGetValue(productID, out offer);
        return offer;
    }

    // Plays the server delivering an offer: it becomes the product's offer and OnSpecialOfferAppeared is raised.
    public static void DeliverOffer(SpecialOffer offer)
    {
        Debug.Log("GameOfWhales: offer " + offer.id + " delivered for " + offer.product);
        offers[offer.product] = offer;
        if (OnSpecialOfferAppeared != null) OnSpecialOfferAppeared(offer);
    }
}
