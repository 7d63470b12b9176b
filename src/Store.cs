/*
 * Sells per-car upgrades, keeping the coin balance and levels in PlayerPrefs under keys built from
 * the car number, "_shope_", the shop number and the item number. getData loads each shop's
 * first-item level and price for the car picked in CarSelection. Mall then routes clicks by the
 * clicked object's name to pick a shop, pick an item or buy. Each shop's slider holds its shown
 * level, which pricing and saving read back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Store : MonoBehaviour
{
    private int[] shope;
    private int[] shopeItem;
    private int[] itemType;
    private int currentItemType;
    [SerializeField]
    private Slider[] currentItemLevel;
    [SerializeField]
    private Button[] shopButton;
    /// <summary>
    /// Shop, item and car numbers are 1-based, and array indexes subtract one.
    /// </summary>
    private int currentShope = 1;
    private int currentItem = 1;
    private int currentPlayer = 1;
    [SerializeField]
    private Text TotalCoin;
    private int totalCoins;
    [SerializeField]
    private Text[] updatePrice;
     /// <summary>
     /// Rows are cars and columns are levels: car 2 going from level 3 costs priceList[1][2] =
     /// 7000.
     /// </summary>
     private int[][] priceList = new int[][]
    {
        new int[] {1000, 2000, 3000, 4000, 5000},
        new int[] {3000, 5000, 7000, 9000, 11000},
        new int[] {5000, 8000, 11000, 14000, 17000}
    };
    // Start is called before the first frame update
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("Coin");
        TotalCoin.text = totalCoins + "";
    }
    public void getData()
    {
        currentPlayer = CarSelection.carNumber;
        Debug.Log(currentPlayer+" currentPlayer");
        for(int i=0;i<currentItemLevel.Length;i++)
        {
            // Only item 1's saved level is loaded for each shop here.
            currentItemLevel[i].value = PlayerPrefs.GetInt(currentPlayer+"_shope_"+(i+1)+"_"+1);
            updatePrice[i].text = priceList[currentPlayer-1][(int)currentItemLevel[i].value-1] + "";
        }
      
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void resetCurrentPlayerShop()
    {
        currentShope = 1;
    }
    public void Mall(BaseEventData bad)
    { if(bad.selectedObject == null)
        { return; }
        string name = bad.selectedObject.name;
        string[] tokens = name.Split('_');
        // Parsing happens before the prefix check, so every button routed here, the buy button
        // included, needs a number after its first underscore.
        int index = int.Parse(tokens[1]);

        if(tokens[0] == "shope")
        {
            currentShope = index;
            currentItemLevel[currentShope-1].value = PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+1);
            for(int i=1;i<=shopButton.Length;i++)
            {
                if(i==currentShope)
                {
                    // The selected shop button is fully opaque and the rest are drawn at half
                    // alpha.
                    shopButton[i-1].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
                }else{
                    shopButton[i-1].GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
                }
            }
        }
        else if(tokens[0] == "shopeItem")
        {
            currentItem = index;
            currentItemLevel[currentShope-1].value = PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+currentItem);
            Debug.Log(currentShope +"_"+ currentItem);
        }else{
            
            // A level past 4 on the previous item unlocks this item for free. For item 1 the key
            // ends in _0, so it goes to the paid branch unless that key holds more than 4.
            if(currentItem>=1&&PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+(currentItem-1))>4)
            {
                currentItemLevel[currentShope-1].value++;
                currentItemType = (int)currentItemLevel[currentShope-1].value;
                PlayerPrefs.SetInt(currentPlayer+"_shope_"+currentShope+"_"+currentItem,currentItemType);
                
            }else if(currentItem==1)
            {
                // Example: car 1 at level 2 with 2500 coins pays 2000, keeps 500, saves level 3
                // and shows 3000 as the next price.
                if(priceList[currentPlayer-1][(int)currentItemLevel[currentShope-1].value-1]<=totalCoins)
                {
                    totalCoins = totalCoins - priceList[currentPlayer-1][(int)currentItemLevel[currentShope-1].value-1];
                    PlayerPrefs.SetInt("Coin", totalCoins);
                    TotalCoin.text = totalCoins + "";
                    currentItemLevel[currentShope-1].value++;
                    currentItemType = (int)currentItemLevel[currentShope-1].value;
                    PlayerPrefs.SetInt(currentPlayer+"_shope_"+currentShope+"_"+currentItem,currentItemType);
                    
                    updatePrice[currentShope-1].text = priceList[currentPlayer-1][(int)currentItemLevel[currentShope-1].value-1] + "";
                    
                }else{
                    Debug.Log("You have insufficent coin");
                }
            }else
            {
                Debug.Log("First upgrade "+ (currentItem-1));
            }
            
        }
    }
}
