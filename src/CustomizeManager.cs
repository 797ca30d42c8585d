/*
 * Tracks which items and hands are unlocked and which one of each group is chosen, keeps these
 * flags in PlayerPrefs, and shows the chosen SVG on the Player-tagged and Hand-tagged objects.
 * Start reads the flags. Update copies the unlocked flags into each item's Selector component,
 * saves them, and reapplies every selected flag each frame. The selector methods are button
 * handlers: for an unlocked item they spawn a sound object, swap the SVG, and make their item the
 * only selected one in its group. The broom, baseball bat, knife, wine bottle and tennis racket
 * draw from ItemArray; Kez, sandwich and shake cup draw from HandArray.
 */
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

public class CustomizeManager : MonoBehaviour
{
    public GameObject Background;
    public GameObject CurrentHand;
    public GameObject CurrentItem;

    public GameObject Broom;
    public GameObject BaseballBat;
    public GameObject Knife;
    public GameObject WineBottle;
    public GameObject TennisRacket;
    public GameObject Kez;
    public GameObject Sandwich;
    public GameObject ShakeCup;

    /// <summary>
    /// The code fixes the indices: 0 broom, 1 baseball bat, 2 knife, 3 wine bottle, 4 tennis
    /// racket, so the array needs at least five entries.
    /// </summary>
    public SVGAsset[] ItemArray;
    /// <summary>
    /// Indices are 0 Kez, 1 sandwich, 2 shake cup, so at least three entries are needed.
    /// </summary>
    public SVGAsset[] HandArray;

    /// <summary>
    /// The broom and Kez unlock flags are never read from or written to PlayerPrefs here, so they
    /// keep whatever value the inspector or another caller gives them.
    /// </summary>
    public bool BroomUnlocked;
    public bool BaseballBatUnlocked;
    public bool KnifeUnlocked;
    public bool WineBottleUnlocked;
    public bool TennisRacketUnlocked;
    public bool KezUnlocked;
    public bool SandwichUnlocked;
    public bool ShakeCupUnlocked;

    public bool BroomSelected;
    public bool BaseballBatSelected;
    public bool KnifeSelected;
    public bool WineBottleSelected;
    public bool TennisRacketSelected;
    public bool KezSelected;
    public bool SandwichSelected;
    public bool ShakeCupSelected;

    public GameObject ItemSelectSFX;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt without a default returns 0 for a missing key, so on a first run every flag
        // starts false and nothing is selected.
        BroomSelected = PlayerPrefs.GetInt("BroomSelected") == 0 ? false : true;
        BaseballBatSelected = PlayerPrefs.GetInt("BaseballBatSelected") == 0 ? false : true;
        KnifeSelected = PlayerPrefs.GetInt("KnifeSelected") == 0 ? false : true;
        WineBottleSelected = PlayerPrefs.GetInt("WineBottleSelected") == 0 ? false : true;
        TennisRacketSelected = PlayerPrefs.GetInt("TennisRacketSelected") == 0 ? false : true;
        KezSelected = PlayerPrefs.GetInt("KezSelected") == 0 ? false : true;
        SandwichSelected = PlayerPrefs.GetInt("SandwichSelected") == 0 ? false : true;
        ShakeCupSelected = PlayerPrefs.GetInt("ShakeCupSelected") == 0 ? false : true;

        // Only six unlock flags are loaded; broom and Kez are not among them.
        BaseballBatUnlocked = PlayerPrefs.GetInt("BaseballBatUnlocked") == 0 ? false : true;
        KnifeUnlocked = PlayerPrefs.GetInt("KnifeUnlocked") == 0 ? false : true;
        WineBottleUnlocked = PlayerPrefs.GetInt("WineBottleUnlocked") == 0 ? false : true;
        TennisRacketUnlocked = PlayerPrefs.GetInt("TennisRacketUnlocked") == 0 ? false : true;
        SandwichUnlocked = PlayerPrefs.GetInt("SandwichUnlocked") == 0 ? false : true;
        ShakeCupUnlocked = PlayerPrefs.GetInt("ShakeCupUnlocked") == 0 ? false : true;

      
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame, so a Player- or Hand-tagged object created later is picked up; if
        // no object has the tag, the SVG assignments below throw once a matching flag is set.
        CurrentItem = GameObject.FindGameObjectWithTag("Player");
        CurrentHand = GameObject.FindGameObjectWithTag("Hand");

        // The broom only gets its Selector unlocked; the flag is not saved.
        if (BroomUnlocked == true)
        {
            Broom.GetComponent<Selector>().Unlocked = true;
        }

        // Only a true flag is saved, so this code never writes an unlock back as 0; clearing one
        // needs the key removed, for example by PlayerPrefs.DeleteAll.
        if (BaseballBatUnlocked == true)
        {
            PlayerPrefs.SetInt("BaseballBatUnlocked",BaseballBatUnlocked == true ? 1 : 0 );
            BaseballBat.GetComponent<Selector>().Unlocked = true;
        }

        if (KnifeUnlocked == true)
        {
            PlayerPrefs.SetInt("KnifeUnlocked", KnifeUnlocked == true ? 1 : 0);
            Knife.GetComponent<Selector>().Unlocked = true;
        }

        if (WineBottleUnlocked == true)
        {
            PlayerPrefs.SetInt("WineBottleUnlocked", WineBottleUnlocked == true ? 1 : 0);
            WineBottle.GetComponent<Selector>().Unlocked = true;
        }

        if (TennisRacketUnlocked == true)
        {
            PlayerPrefs.SetInt("TennisRacketUnlocked", TennisRacketUnlocked == true ? 1 : 0);
            TennisRacket.GetComponent<Selector>().Unlocked = true;
        }

        if (KezUnlocked == true)
        {
            Kez.GetComponent<Selector>().Unlocked = true;
        }

        if (SandwichUnlocked == true)
        {
            PlayerPrefs.SetInt("SandwichUnlocked", SandwichUnlocked == true ? 1 : 0);
            Sandwich.GetComponent<Selector>().Unlocked = true;
        }

        if (ShakeCupUnlocked == true)
        {
            PlayerPrefs.SetInt("ShakeCupUnlocked", ShakeCupUnlocked == true ? 1 : 0);
            ShakeCup.GetComponent<Selector>().Unlocked = true;
        }

        // The selection is reapplied every frame, so it shows even after the target object is
        // replaced. When several flags in a group are true, the last block in this order sets the
        // SVG: broom and knife both true leaves the knife.
        if (BroomSelected == true)
        {
            Broom.GetComponent<Selector>().Selection();
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[0];
        }
        if (BaseballBatSelected == true)
        {
            BaseballBat.GetComponent<Selector>().Selection();
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[1];
        }
        if (KnifeSelected == true)
        {
            Knife.GetComponent<Selector>().Selection();
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[2];
        }
        if (WineBottleSelected == true)
        {
            WineBottle.GetComponent<Selector>().Selection();
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[3];
        }
        if (TennisRacketSelected == true)
        {
            TennisRacket.GetComponent<Selector>().Selection();
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[4];
        }
        // Hand flags drive CurrentHand and are separate from the item flags above, so one item and
        // one hand can be selected at the same time.
        if (KezSelected == true)
        {
            Kez.GetComponent<Selector>().Selection();
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics= HandArray[0];
        }
        if (SandwichSelected == true)
        {
            Sandwich.GetComponent<Selector>().Selection();
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = HandArray[1];
        }
        if (ShakeCupSelected == true)
        {
            ShakeCup.GetComponent<Selector>().Selection();
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = HandArray[2];
        }
    }



    /// <summary>
    /// ITEM SELECTOR
    /// </summary>

    public void BroomSelector()
    {
        // A locked item is ignored: no sound, no SVG change, no flag change.
        if (Broom.GetComponent<Selector>().Unlocked == true)
        {
            // The sound comes from instantiating ItemSelectSFX at this manager's position.
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            // The SVG is set at once; Update would apply it on the next frame anyway, because the
            // flag is set below.
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[0];
            BroomSelected = true;
            TennisRacketSelected = false;
            WineBottleSelected = false;
            BaseballBatSelected = false;
            KnifeSelected = false;
            // The other item keys are each written as 0 whatever their condition, so afterwards
            // only this item's key holds 1.
            PlayerPrefs.SetInt("BroomSelected", BroomSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("TennisRacketSelected", TennisRacketSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("WineBottleSelected", WineBottleSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BaseballBatSelected", BaseballBatSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KnifeSelected", KnifeSelected == true ? 0 : 0);
            // Reads the flag back from PlayerPrefs; it is true because it was just written as 1.
            BroomSelected = PlayerPrefs.GetInt("BroomSelected") == 0 ? false : true;
            Debug.Log("sepru kiválasztva");
        }
    }

    /// <summary>
    /// Same pattern as BroomSelector using index 1; here the flag is not read back and stays true
    /// from the assignment.
    /// </summary>
    public void BaseballBatSelector()
    {
        if (BaseballBat.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[1];
            BaseballBatSelected = true;
            TennisRacketSelected = false;
            WineBottleSelected = false;
            BroomSelected = false;
            KnifeSelected= false;
            PlayerPrefs.SetInt("BaseballBatSelected", BaseballBatSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("TennisRacketSelected", TennisRacketSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("WineBottleSelected", WineBottleSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BroomSelected", BroomSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KnifeSelected", KnifeSelected == true ? 0 : 0);
            Debug.Log("ütő kiválasztva");
        }
    }
    /// <summary>
    /// Same pattern as BroomSelector using index 2, clearing the other four item flags.
    /// </summary>
    public void KnifeSelector()
    {
        if (Knife.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[2];
            KnifeSelected = true;
            TennisRacketSelected = false;
    
            WineBottleSelected = false;
            BroomSelected = false;
            BaseballBatSelected = false;
            PlayerPrefs.SetInt("KnifeSelected", KnifeSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("TennisRacketSelected", TennisRacketSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("WineBottleSelected", WineBottleSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BroomSelected", BroomSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BaseballBatSelected", BaseballBatSelected == true ? 0 : 0);
            KnifeSelected = PlayerPrefs.GetInt("KnifeSelected") == 0 ? false : true;
            Debug.Log("Kés kiválasztva");
        }
    }

    /// <summary>
    /// Same pattern using index 3 for the wine bottle.
    /// </summary>
    public void WineBottleSelector()
    {
        if (WineBottle.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[3];
            WineBottleSelected = true;
            TennisRacketSelected = false;
            KnifeSelected = false;
            BroomSelected = false;
            BaseballBatSelected = false;
            PlayerPrefs.SetInt("WineBottleSelected", WineBottleSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("TennisRacketSelected", TennisRacketSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KnifeSelected", KnifeSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BroomSelected", BroomSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BaseballBatSelected", BaseballBatSelected == true ? 0 : 0);
            WineBottleSelected = PlayerPrefs.GetInt("WineBottleSelected") == 0 ? false : true;
            Debug.Log("borosüveg kiválasztva");
        }
    }

    /// <summary>
    /// Same pattern using index 4 for the tennis racket.
    /// </summary>
    public void TennisRacketSelector()
    {
        if (TennisRacket.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentItem.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = ItemArray[4];
            TennisRacketSelected = true;
            WineBottleSelected = false;
            KnifeSelected = false;
            BroomSelected = false;
            BaseballBatSelected = false;
            PlayerPrefs.SetInt("TennisRacketSelected", TennisRacketSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("WineBottleSelected", WineBottleSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KnifeSelected", KnifeSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BroomSelected", BroomSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("BaseballBatSelected", BaseballBatSelected == true ? 0 : 0);
            TennisRacketSelected = PlayerPrefs.GetInt("TennisRacketSelected") == 0 ? false : true;
            Debug.Log("teniszütő kiválasztva");
        }
    }

    /// <summary>
    /// HAND SELECTOR
    /// </summary>
    
    public void HandSelector()
    {
        // Clears only the sandwich and shake cup flags; the item group's selection is untouched.
        if(Kez.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = HandArray[0];
            KezSelected = true;
            ShakeCupSelected = false;
            SandwichSelected  = false;
            // As with the items, this key is saved as 1 and the other two hand keys as 0.
            PlayerPrefs.SetInt("KezSelected", KezSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("ShakeCupSelected", ShakeCupSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("SandwichSelected", SandwichSelected == true ? 0 : 0);
            KezSelected = PlayerPrefs.GetInt("KezSelected") == 0 ? false : true;
            Debug.Log("Kéz kiválasztva");
        }
    }
    /// <summary>
    /// Same pattern as HandSelector using HandArray index 1.
    /// </summary>
    public void SandwichSelector()
    {
        if (Sandwich.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = HandArray[1];
            SandwichSelected = true;
            ShakeCupSelected = false;
            KezSelected = false;
            PlayerPrefs.SetInt("SandwichSelected", SandwichSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("ShakeCupSelected", ShakeCupSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KezSelected", KezSelected == true ? 0 : 0);
            SandwichSelected = PlayerPrefs.GetInt("SandwichSelected") == 0 ? false : true;
            Debug.Log("Sandwich kiválasztva");
        }
    }

    /// <summary>
    /// Same pattern as HandSelector using HandArray index 2.
    /// </summary>
    public void ShakeCupSelector()
    {
        if (ShakeCup.GetComponent<Selector>().Unlocked == true)
        {
            Instantiate(ItemSelectSFX, this.transform.position, Quaternion.identity);
            CurrentHand.GetComponent<SVGImporter.SVGRenderer>().vectorGraphics = HandArray[2];
            ShakeCupSelected = true;
            SandwichSelected = false;
            KezSelected = false;
            PlayerPrefs.SetInt("ShakeCupSelected", ShakeCupSelected == true ? 1 : 0);
            PlayerPrefs.SetInt("SandwichSelected", SandwichSelected == true ? 0 : 0);
            PlayerPrefs.SetInt("KezSelected", KezSelected == true ? 0 : 0);
            ShakeCupSelected = PlayerPrefs.GetInt("ShakeCupSelected") == 0 ? false : true;
            Debug.Log("ShakeCup kiválasztva");
        }
    }
}
