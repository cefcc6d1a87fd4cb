/*
 * Forwards a store purchase callback's product id to IntegrationManager as a consumable purchase,
 * and can refresh the linked store UI.
 */
using UnityEngine;


using UnityEngine.UI;

public class StoreInAppUI : MonoBehaviour
{

    public StoreUIController refStoreUI;

    void Start()
    {

    }

    public void PurchasedCB(string id)
    {

        IntegrationManager.Instance.Purchase_Consumable(id);
    }


    void UpdateCoins()
    {


        if (refStoreUI != null)
            refStoreUI.UpdateUI();


    }
}
