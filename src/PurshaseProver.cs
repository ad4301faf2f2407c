/*
 * Subscribes to PurchaseManager's static purchase events for as long as this object lives and
 * credits rewards stored through ObscuredPrefs. For a consumable purchase, each known product id
 * selects one TokenUn slot, which rebuilds the transaction id. The slot's _Money and _Cristal
 * amounts are added to the stored totals only when the rebuilt string equals the original id. Each
 * LateUpdate also refreshes the NoAds button, and while Check is set it runs the same rebuild test
 * on the first non-consumable product's pass[0]. After every consumable event, ons is called on
 * the sibling PurchaseManager.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.Examples;

public class PurshaseProver : MonoBehaviour
{
    [HideInInspector]
    public bool Check;

    [Separator("Валюта")]
    public string Money;

    public string Cristal;

    /// <summary>
    /// Entry k is credited when the purchased id equals PurchaseManager.C_PRODUCTS[k], so entries 0
    /// through 5 must exist.
    /// </summary>
    public int[] _Money;

    /// <summary>
    /// Needs seven entries: 0 through 5 pair with C_PRODUCTS, and 6 is the crystal amount granted
    /// with the noads product.
    /// </summary>
    public int[] _Cristal;

    [Separator("Реклама")]
    public string NoADS;

    public string SecretKey;

    [Separator("Одноразовые")]
    public TokenUn[] _TokenNonConsumable;

    [Separator("Многоразовые")]
    public TokenUn[] _TokenConsumable;

    public Button NoAds;

    public Text Test;

    /// <summary>
    /// Handlers are added in Awake and removed in OnDestroy, so the static events stop calling into
    /// this component once it is destroyed.
    /// </summary>
    void Awake()
    {
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
        PurchaseManager.PurchaseFailed += PurchaseManager_PurchaseFailed;
    }

    void OnDestroy()
    {
        PurchaseManager.OnPurchaseNonConsumable -= PurchaseManager_OnPurchaseNonConsumable;
        PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
        PurchaseManager.PurchaseFailed -= PurchaseManager_PurchaseFailed;
    }

    private void LateUpdate()
    {
        // The button is disabled once NoAds is stored as Yes. Otherwise it is enabled only when
        // SUBSCRIBED is not 1, so for a subscribed player it keeps its current state.
        if (ObscuredPrefs.GetString("NoAds") == "Yes")
            NoAds.interactable = false;
        else
            if (ObscuredPrefs.GetInt("SUBSCRIBED") != 1)
                NoAds.interactable = true;

        if (Check == true)
        {
            gameObject.GetComponent<PurchaseManager>().on();

            Test.text = gameObject.GetComponent<PurchaseManager>().pass1;

            // pass[0] is rebuilt through TokenUn and compared with itself only when the first
            // non-consumable product reports as bought; a mismatch logs a message.
            if (PurchaseManager.CheckBuyState(gameObject.GetComponent<PurchaseManager>().NC_PRODUCTS[0]))
            {
                _TokenNonConsumable[0].StockToken = gameObject.GetComponent<PurchaseManager>().pass[0];
                _TokenNonConsumable[0]._Uncompiled();

                if (gameObject.GetComponent<PurchaseManager>().pass[0] == _TokenNonConsumable[0].Compiled)
                {

                }
                else
                {
                    Debug.Log("ПОШЕЛ НАХУЙ");
                }
            }
        }
    }

    /// <summary>
    /// A failure is only logged, and no stored value changes.
    /// </summary>
    private void PurchaseManager_PurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(failureReason);
    }

    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs Args)
    {
      
    }

    // подписка на событие успешной покупки кансомабл продукта
    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs Args)
    {
        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[0])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[0].StockToken = Args.purchasedProduct.transactionID;
            // _Uncompiled splits on dots and dashes and rejoins the first five pieces as
            // a.b-c-d-e. For example, 1.2-3-4-5 rebuilds to itself, while 1-2.3-4-5 rebuilds to
            // 1.2-3-4-5 and fails the comparison.
            _TokenConsumable[0]._Uncompiled();

            // Equality holds only for an id with exactly five pieces in the a.b-c-d-e layout. An
            // id with fewer pieces throws inside _Uncompiled before this test is reached.
            if (Args.purchasedProduct.transactionID == _TokenConsumable[0].Compiled)
            {
                // Each total is read, increased and written back. The int addition is unchecked,
                // so a total near int.MaxValue would wrap to a negative value.
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[0]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[0]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[1])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[1].StockToken = Args.purchasedProduct.transactionID;
            // Same check as slot 0, for C_PRODUCTS[1] and reward index 1. The id tests are
            // separate ifs, so an id listed twice in C_PRODUCTS is credited once for each match.
            _TokenConsumable[1]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[1].Compiled)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[1]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[1]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[2])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[2].StockToken = Args.purchasedProduct.transactionID;
            _TokenConsumable[2]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[2].Compiled)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[2]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[2]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[3])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[3].StockToken = Args.purchasedProduct.transactionID;
            _TokenConsumable[3]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[3].Compiled)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[3]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[3]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[4])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[4].StockToken = Args.purchasedProduct.transactionID;
            _TokenConsumable[4]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[4].Compiled)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[4]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[4]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == gameObject.GetComponent<PurchaseManager>().C_PRODUCTS[5])
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[5].StockToken = Args.purchasedProduct.transactionID;
            _TokenConsumable[5]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[5].Compiled)
            {
                ObscuredPrefs.SetInt(Money, ObscuredPrefs.GetInt(Money) + _Money[5]);
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[5]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // сравнение id
        if (Args.purchasedProduct.definition.id == "noads")
        {
            // если id сходятся то делается определённый код
            _TokenConsumable[6].StockToken = Args.purchasedProduct.transactionID;
            // The noads product is matched by its literal id rather than by a C_PRODUCTS entry,
            // and it uses token slot 6.
            _TokenConsumable[6]._Uncompiled();

            if (Args.purchasedProduct.transactionID == _TokenConsumable[6].Compiled)
            {
                // Storing Yes makes LateUpdate disable the NoAds button from the next frame on.
                ObscuredPrefs.SetString("NoAds", "Yes");
                ObscuredPrefs.SetString(NoADS, SecretKey);

                // This product grants only crystals, taken from _Cristal[6], and no money.
                ObscuredPrefs.SetInt(Cristal, ObscuredPrefs.GetInt(Cristal) + _Cristal[6]);
            }
            else
            {
                Debug.Log("ПОШЕЛ НАХУЙ");
            }
        }

        // Reached after every consumable event, whether or not any id matched or passed the token
        // check.
        gameObject.GetComponent<PurchaseManager>().ons();
    }
}
