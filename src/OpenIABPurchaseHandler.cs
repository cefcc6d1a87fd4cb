/*
 * Buys remove_ads as a non-consumable through IntegrationManager's shared instance.
 */
using UnityEngine;

public class OpenIABPurchaseHandler : MonoBehaviour
{
    public void purchaseRemoveAdds()
    {
        IntegrationManager.Instance.Purchase_NonConsumable("remove_ads");
    }
}
