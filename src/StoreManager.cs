using System;
using System.Collections;
using RenreVex.UI.InGame;
using RenreVex.UI.MapMenu;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton behind the store's four buy buttons. It sets up in-app billing once, and
/// m_StoreController is what the price captions (UILanguage) wait for. A purchase opens the
/// loading-store panel of the current scene (MapMenu or InGame), then shows its success or error
/// view; a paid product is granted and saved before the success view shows.
/// </summary>
public class StoreManager : MonoBehaviour, IStoreListener
{
    public static StoreManager instance;

    public static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;

    const string premiumVersion = "premium_version";
    const string powerSubscription = "power_subscription";
    const string powerPoints50 = "50_power_points";
    const string powerPoints150 = "150_power_points";

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this) { Destroy(gameObject); }
    }

    void Start()
    {
        if (instance == this && !IsInitialized())
        {
            InitializePurchasing();
        }
    }

    #region Setup

    bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    void InitializePurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(premiumVersion, ProductType.NonConsumable);
        builder.AddProduct(powerSubscription, ProductType.Subscription);
        builder.AddProduct(powerPoints50, ProductType.Consumable);
        builder.AddProduct(powerPoints150, ProductType.Consumable);

        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialization failed: " + error);
    }

    #endregion

    #region Buying

    public void BuyPremium()
    {
        StartCoroutine(Buy(premiumVersion));
    }

    public void BuySubscription()
    {
        StartCoroutine(Buy(powerSubscription));
    }

    public void Buy50PP()
    {
        StartCoroutine(Buy(powerPoints50));
    }

    public void Buy150PP()
    {
        StartCoroutine(Buy(powerPoints150));
    }

    /// <summary>
    /// The purchase starts only once the loading panel has finished opening: the panel's open
    /// locks its close button, and a result shown before that would be locked again.
    /// </summary>
    IEnumerator Buy(string productId)
    {
        yield return OpenLoadingStore();

        Product product = null;
        if (IsInitialized())
        {
            product = m_StoreController.products.WithID(productId);
        }

        if (product != null && product.availableToPurchase)
        {
            // The answer comes back through ProcessPurchase or OnPurchaseFailed.
            m_StoreController.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("Product not available: " + productId);
            ShowResult(false);
        }
    }

    /// <summary>
    /// The grants follow the store's captions and the matching promo codes in CheatManager.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        int pp = 0;

        if (id == premiumVersion)
        {
            // "Infinite lives & no Ads forever, and gain 50 Power Points on purchase"
            SaveManager.save.unlockedLives = true;
            pp = 50;
        }
        else if (id == powerSubscription)
        {
            // "Gain 20 PP on purchase and infinite batteries for 30 days"
            SaveManager.save.tempUnlockedLives = true;
            SaveManager.save.tempUnlockedDate = DateTime.Now.AddDays(30.0);
            pp = 20;
        }
        else if (id == powerPoints50)
        {
            pp = 50;
        }
        else if (id == powerPoints150)
        {
            pp = 150;
        }
        else
        {
            Debug.Log("Unknown product: " + id);
            ShowResult(false);
            return PurchaseProcessingResult.Complete;
        }

        SaveManager.save.powerPoints += pp;
        SaveManager.Save();

        MusicManager.instance.PlayBuyPP();
        // Shows the new total and the "+ PP" flash in the map or in game.
        GeneralManager.UpdateChargeAndPP(pp);

        ShowResult(true);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
        ShowResult(false);
    }

    #endregion

    #region Loading panel

    static IEnumerator OpenLoadingStore()
    {
        string scene = SceneManager.GetActiveScene().name;
        // A panel already opened by the button itself is not opened twice.
        if (scene == "MapMenu" && !MapMenuUI.instance.loadingStore.panel.activeSelf)
        {
            yield return MapMenuUI.instance.StartCoroutine(MapMenuUI.instance.OpenLoadingStore());
        }
        if (scene == "InGame" && !InGameUIManager.instance.loadingStore.panel.activeSelf)
        {
            yield return InGameUIManager.instance.StartCoroutine(InGameUIManager.instance.OpenLoadingStore());
        }
    }

    static void ShowResult(bool success)
    {
        string scene = SceneManager.GetActiveScene().name;
        if (scene == "MapMenu")
        {
            if (success) { MapMenuUI.instance.LoadingStoreSuccess(); }
            else { MapMenuUI.instance.LoadingStoreError(); }
        }
        if (scene == "InGame")
        {
            if (success) { InGameUIManager.instance.LoadingStoreSuccess(); }
            else { InGameUIManager.instance.LoadingStoreError(); }
        }
    }

    #endregion
}
