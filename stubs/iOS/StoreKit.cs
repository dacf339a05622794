// Stand-in for Apple's StoreKit (in-app purchases) as bound for .NET on iOS (namespace StoreKit).
// Billing answers unpaid: the store lists the products asked for, and a restore finds nothing
// owned, unless a test's own call (RecordPurchase) says the account owns a product. There is no
// payment call. Observers are called back at once, on the calling thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace StoreKit
{
    public enum SKPaymentTransactionState : long
    {
        Purchasing = 0,
        Purchased = 1,
        Failed = 2,
        Restored = 3,
        Deferred = 4,
    }

    public class SKPayment : NSObject
    {
        SKPayment(string productIdentifier) { ProductIdentifier = productIdentifier; }

        public static SKPayment CreateFrom(string identifier) => new SKPayment(identifier);

        public string ProductIdentifier { get; }
    }

    public class SKPaymentTransaction : NSObject
    {
        internal SKPaymentTransaction(SKPayment payment, SKPaymentTransactionState state)
        {
            Payment = payment;
            TransactionState = state;
        }

        public SKPayment Payment { get; }
        public SKPaymentTransactionState TransactionState { get; }
    }

    public class SKDownload : NSObject { }

    public abstract class SKPaymentTransactionObserver : NSObject
    {
        public abstract void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions);
        public virtual void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) { }
        public virtual void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error) { }
        public virtual void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) { }
        public virtual void UpdatedDownloads(SKPaymentQueue queue, SKDownload[] downloads) { }
        public virtual void DidChangeStorefront(SKPaymentQueue queue) { }
        public virtual void DidRevokeEntitlements(SKPaymentQueue queue, string[] productIdentifiers) { }
    }

    public class SKPaymentQueue : NSObject
    {
        readonly List<SKPaymentTransactionObserver> observers = new();
        readonly HashSet<string> owned = new();

        public static SKPaymentQueue DefaultQueue { get; } = new SKPaymentQueue();

        public void AddTransactionObserver(SKPaymentTransactionObserver observer) => observers.Add(observer);

        /// <summary>Sends a Restored transaction for each product the account owns, then says it has finished.</summary>
        public void RestoreCompletedTransactions()
        {
            var restored = owned.Select(id => new SKPaymentTransaction(SKPayment.CreateFrom(id), SKPaymentTransactionState.Restored)).ToArray();
            foreach (var observer in observers.ToArray())
            {
                observer.UpdatedTransactions(this, restored);
                observer.RestoreCompletedTransactionsFinished(this);
            }
        }

        /// <summary>Stand-in only: a test says the account bought this product earlier.</summary>
        public void RecordPurchase(string productIdentifier) => owned.Add(productIdentifier);
    }

    public class SKProduct : NSObject
    {
        internal SKProduct(string productIdentifier) { ProductIdentifier = productIdentifier; }

        public string ProductIdentifier { get; }
    }

    public class SKProductsResponse : NSObject
    {
        internal SKProductsResponse(SKProduct[] products) { Products = products; }

        public SKProduct[] Products { get; }
    }

    public class SKProductsRequestResponseEventArgs : EventArgs
    {
        internal SKProductsRequestResponseEventArgs(SKProductsResponse response) { Response = response; }

        public SKProductsResponse Response { get; }
    }

    /// <summary>The store lists every product asked for.</summary>
    public class SKProductsRequest : NSObject
    {
        readonly NSSet<NSString> productIdentifiers;

        public SKProductsRequest(NSSet<NSString> productIdentifiers) { this.productIdentifiers = productIdentifiers; }

        public event EventHandler<SKProductsRequestResponseEventArgs> ReceivedResponse;

        public void Start()
        {
            var products = productIdentifiers.items.Select(id => new SKProduct(id.ToString())).ToArray();
            ReceivedResponse?.Invoke(this, new SKProductsRequestResponseEventArgs(new SKProductsResponse(products)));
        }
    }
}
