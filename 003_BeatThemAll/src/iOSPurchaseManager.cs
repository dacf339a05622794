/*
 * Wraps StoreKit purchasing for the SKUs in IAP_SKU_LIST. The constructor registers the instance
 * as a payment queue observer. FetchSkus caches product details, and UpdatedTransactions records
 * which SKUs are purchased or restored. Two caller callbacks fire at most once per assignment:
 * OnPurchaseComplete after a transaction batch that leaves at least one SKU owned, and the restore
 * callbacks, set by RestoreCompletedPurchases, when the queue reports that a restore finished or
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using StoreKit;

public sealed class iOSPurchaseManager : SKPaymentTransactionObserver
{
  public static readonly string SKU_MRXNIGHTMARE = "mrxnightmare";
  public static readonly string[] IAP_SKU_LIST = new[] { SKU_MRXNIGHTMARE };

  private Dictionary<string, SKProduct> skProducts = new Dictionary<string, SKProduct>();
  /// <summary>
  /// Holds one state per known SKU. Purchasing is the not-owned marker, because the ownership
  /// filters below only collect entries that pass the Purchased or Restored flag check.
  /// </summary>
  private Dictionary<string, SKPaymentTransactionState> skuTransactionState = new Dictionary<string, SKPaymentTransactionState>() {
    { SKU_MRXNIGHTMARE, SKPaymentTransactionState.Purchasing },
  };

  private Action<string[]> OnRestoreComplete;
  private Action<NSError> OnRestoreFailed;
  public Action<string[]> OnPurchaseFailed;
  public Action<string[]> OnPurchaseComplete;

  /// <summary>
  /// Registering here means every transaction StoreKit delivers, including ones left over from
  /// earlier sessions, reaches UpdatedTransactions.
  /// </summary>
  public iOSPurchaseManager() : base()
  {
    SKPaymentQueue.DefaultQueue.AddTransactionObserver(this);
  }

  public enum PurchaseFlowStartResult
  {
    Ok,
    CannotMakePayments,
    CannotPurchaseOffline,
  }

  /// <summary>
  /// Resets every SKU to not-owned, so a restore reports only what the queue returns this time.
  /// </summary>
  private void InitSkuOwnership()
  {
    foreach (var iapSku in IAP_SKU_LIST)
      skuTransactionState[iapSku] = SKPaymentTransactionState.Purchasing;
  }

  /// <summary>
  /// Ignores identifiers outside IAP_SKU_LIST; a later response for the same identifier overwrites
  /// the cached product.
  /// </summary>
  private void OnProductsResponse(object sender, SKProductsRequestResponseEventArgs e)
  {
    var products = e.Response.Products;
    foreach (var product in products)
    {
      if (IAP_SKU_LIST.Contains(product.ProductIdentifier))
      {
        skProducts[product.ProductIdentifier] = product;
      }
    }
  }

  public void FetchSkus()
  {
    SKProductsRequest request;
    // The request takes an NSSet of NSString, so each SKU string is converted first.
    request = new SKProductsRequest(new NSSet<NSString>(Array.ConvertAll(IAP_SKU_LIST, sku => new NSString(sku))));
    request.ReceivedResponse += OnProductsResponse;
    request.Start();
  }

  public void RestoreCompletedPurchases(Action<string[]> onComplete, Action<NSError> onFailed)
  {
    InitSkuOwnership();

    OnRestoreComplete = onComplete;
    OnRestoreFailed = onFailed;

    SKPaymentQueue.DefaultQueue.RestoreCompletedTransactions();
  }

  public override void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions)
  {
    foreach (var sk in transactions)
    {
      var t = sk.TransactionState;
      // Only purchased or restored states are stored. Failed or deferred transactions leave the
      // SKU's previous entry in place.
      if (t.HasFlag(SKPaymentTransactionState.Purchased) || t.HasFlag(SKPaymentTransactionState.Restored))
        skuTransactionState[sk.Payment.ProductIdentifier] = t;
      sk.Dispose();
    }

    // The filter runs over the whole dictionary, so it also includes SKUs owned from earlier
    // batches. The callback is then cleared, and later batches notify no one until it is
    // reassigned.
    var successfulSkus = skuTransactionState.Where(p => p.Value.HasFlag(SKPaymentTransactionState.Purchased) || p.Value.HasFlag(SKPaymentTransactionState.Restored)).Select(p => p.Key).ToArray();
    if (successfulSkus.Length > 0 && OnPurchaseComplete != null)
    {
      OnPurchaseComplete(successfulSkus);
      OnPurchaseComplete = null;
    }
  }

  public override void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error)
  {
    if (OnRestoreFailed != null)
    {
      OnRestoreFailed(error);
      OnRestoreFailed = null;
    }
  }

  public override void DidChangeStorefront(SKPaymentQueue queue)
  {
    // pass
  }

  public override void DidRevokeEntitlements(SKPaymentQueue queue, string[] productIdentifiers)
  {
    // pass
  }

  public override void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions)
  {
    // pass
  }

  /// <summary>
  /// Uses the same ownership filter as UpdatedTransactions, applied after InitSkuOwnership reset
  /// the states.
  /// </summary>
  public override void RestoreCompletedTransactionsFinished(SKPaymentQueue queue)
  {
    if (OnRestoreComplete != null)
    {
      OnRestoreComplete(skuTransactionState.Where(p => p.Value.HasFlag(SKPaymentTransactionState.Purchased) || p.Value.HasFlag(SKPaymentTransactionState.Restored)).Select(p => p.Key).ToArray());
      OnRestoreComplete = null;
    }
  }

  public override void UpdatedDownloads(SKPaymentQueue queue, SKDownload[] downloads)
  {
    // pass
  }
}
