// Stand-in for the Unity engine: billing stand-in: answers unpaid (initialises, owns nothing, fails every purchase and restore).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        private static readonly HashSet<string> PaidForTest = new HashSet<string>();

        public static void Initialize(Action onInitialized, Action<string> onInitializeFailed)
        {
            onInitialized();
        }

        public static bool HasReceipt(string productId)
        {
            return PaidForTest.Contains(productId);
        }

        public static void Purchase(string productId, Action onPurchased, Action<string> onPurchaseFailed)
        {
            onPurchaseFailed("Purchase of " + productId + " failed: billing is not available in this build");
        }

        public static void RestoreTransactions(Action<bool, string> onRestored)
        {
            onRestored(false, "Restore failed: billing is not available in this build");
        }

        // Tests only: a product the test itself marks as paid.
        public static void MarkPaidForTest(string productId)
        {
            PaidForTest.Add(productId);
        }

        public static void Reset()
        {
            PaidForTest.Clear();
        }
    }
}
