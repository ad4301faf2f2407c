using UnityEngine;
using AppodealAds.Unity.Api;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Interstitial shown on respawn (UI_Convas.RespBut). No ad when no-ads is stored: the value under
/// NoADS ("NoADSItem" for a promo code) equals SecretKey.
/// </summary>
public class interappodeal : MonoBehaviour {

    [Separator("Реклама")]
    public string NoADS;

    public string SecretKey;

    public void pokaz()
    {
        if (ObscuredPrefs.GetString(NoADS) == SecretKey)
        {
            Debug.Log("NoAds");
            return;
        }

        Appodeal.show(Appodeal.INTERSTITIAL);
    }
}
