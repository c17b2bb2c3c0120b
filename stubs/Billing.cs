// Stand-in for the in-app billing service: it takes a purchase by key and answers unpaid, so the
// callback is not called. Only a test's own call (the internal switch paid) makes it answer paid.
using System;

public static class Billing
{
    internal static bool paid;

    public static void BuyItem(string itemKey, Action<string> onPurchased)
    {
        if (!paid)
        {
            Console.WriteLine("Billing.BuyItem: " + itemKey + " was not paid");
            return;
        }
        onPurchased(itemKey);
    }
}
