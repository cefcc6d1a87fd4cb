/*
 * Start takes the StoreManager from GameController and shows the TotalCoins pref, 0 if unset;
 * UpdateUI redraws that number, and StoreClicked opens the cash panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreUIController : MonoBehaviour
{
    public StoreManager refStoreManager;
    public Text coinsText;
    public GameObject cashPanel;

    void Start()
    {
        refStoreManager = Singleton<GameController>.Instance.ref_storeManger;
        UpdateUI();
    }

    public void UpdateUI()
    {
        coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins", 0);
    }

    public void StoreClicked()
    {
        cashPanel.SetActive(true);
    }
}
