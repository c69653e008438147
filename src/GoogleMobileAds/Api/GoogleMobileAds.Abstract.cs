using GoogleMobileAds.Api;
using GoogleMobileAds.Common;


namespace GoogleMobileAds.Api
{
    // Specifies position constants for banner ads.
    public enum AdPosition
    {
        /// <summary>
        /// Values are set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }

    // Specifies gender constants for targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so default(Gender) is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female,
    }



    // Specifies the native ad types.
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so default(NativeAdType) is CustomTemplate.
        /// </summary>
        CustomTemplate
    }


    // Describes whether the purchase was approved, canceled, or invalid.
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unassigned resolution reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }





    // Interface for setting a custom processor for in-app purchases.
    public interface ICustomInAppPurchaseProcessor
    {
        // Code to process and complete a customized purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    // Interface for either finishing a complete a purchase not made through one of the default
    // processors (called from your custom IInAppPurchaseProcessor).
    //
    // Under normal circumstances, no purchases will be allowed until the result is processed and
    // marked finished.  If you allow a purchase without consuming it should be marked finished
    // right away.
    public interface ICustomInAppPurchase
    {
        // Returns the ProductId associated with the purchase.
        string ProductId { get; }

        // Defines the resolution of the purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }



    // Interface for setting a default processor.
    public interface IDefaultInAppPurchaseProcessor
    {
        // The android public key (null for iOS).
        string AndroidPublicKey { get; }

        /// <summary>
        /// Receives a purchase completed through the default processor; the result can be finished
        /// with FinishPurchase.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Takes the product id (sku) and returns whether that purchase is accepted.
        /// </summary>
        bool IsValidPurchase(string sku);

    }

    // Interface for accessing completed purchase information and finishing a in-app purchase
    // when it is delivered by the default in-app purchase processor.
    public interface IInAppPurchaseResult
    {
        // Returns the purchases ProductId.
        string ProductId { get; }

        // Finish the purchase.
        void FinishPurchase();
    }



}
