/*
 * Holds a pool of unspent resources and sells fifteen one-time upgrades from it, in three branches
 * of five. Each upgrade raises damage, defence or speed by a fraction of the static base, and
 * three of them also set an ability flag. Each purchase method subtracts its cost from recursos,
 * adds that cost to the branch's counter and deactivates its own GameObject. Every frame, Update
 * sets Button.interactable on the upgrade objects from the unspent amount and the amount already
 * spent in each branch, so purchases are gated only through button state. Start must run first, to
 * reset the stats and lock the higher ranks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTree : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance. Increases are fractions of these bases, not of the current values,
    /// so gains add up linearly: damage goes from 40 to 78 after all five damage upgrades
    /// (40+4+8+8+12+6).
    /// </summary>
    public static double basedamage = 40;
    public static double basedefense = 20;
    public static double basespeed = 1;

    public double currentdamage;
    public double currentdefense;
    public double currentspeed;

    /// <summary>
    /// Scratch value that each purchase overwrites before use, so it only holds the most recent
    /// increment.
    /// </summary>
    private double increase;

    /// <summary>
    /// Unspent resources, zeroed in Start. Purchase methods subtract their cost from it directly,
    /// and Update only logs a message when it drops below zero.
    /// </summary>
    public int recursos;
    /// <summary>
    /// Resources spent per branch, which only ever grow. A branch's rank-1 buttons need at least 3
    /// here (its 00 upgrade bought), and its rank-2 buttons need at least 8 (the 00 upgrade plus
    /// one rank-1 upgrade, 3 + 5).
    /// </summary>
    private int recursosDamage;
    private int recursosDefense;
    private int recursosSpeed;
    /// <summary>
    /// Recomputed at the start of each Update, so it can trail a purchase by one frame; after all
    /// fifteen upgrades it is 81 (27 per branch).
    /// </summary>
    public int recursosTotales;

    public int RecursosDamage { get { return recursosDamage;  } }
    public int RecursosDefense { get { return recursosDefense; } }
    public int RecursosSpeed { get { return recursosSpeed;  } }

    /// <summary>
    /// ramUnlocked is set by damageIncrease22, jumpUnlocked by speedIncrease21 and stunUnlocked by
    /// speedIncrease22; nothing here clears them.
    /// </summary>
    public bool jumpUnlocked;
    public bool stunUnlocked;
    public bool ramUnlocked;

    /// <summary>
    /// Names read as branch, then rank, then option: 00 is each branch's root, 11/12 are rank 1 and
    /// 21/22 are rank 2. Each object must carry a Button, because the result of
    /// GetComponent&lt;Button&gt;() is used with no null check.
    /// </summary>
    public GameObject Damage00;
    public GameObject Damage11;
    public GameObject Damage12;
    public GameObject Damage21;
    public GameObject Damage22;
    public GameObject Defense00;
    public GameObject Defense11;
    public GameObject Defense12;
    public GameObject Defense21;
    public GameObject Defense22;
    public GameObject Speed00;
    public GameObject Speed11;
    public GameObject Speed12;
    public GameObject Speed21;
    public GameObject Speed22;

    void Start()
    {
        currentspeed = basespeed;
        currentdefense = basedefense;
        currentdamage = basedamage;
        recursos = 0;

        // Rank-0 buttons are left alone here; with recursos at 0, the first Update disables them.
        deactivate_rank_1();
        deactivate_rank_2();
    }

    // Update is called once per frame
    void Update()
    {
        recursosTotales = recursosSpeed + recursosDamage + recursosDefense;
        if (recursos < 0)
        {
            Debug.Log("RECURSOS NEGATIVOS!!!");
        }

        // One method only enables and the other only disables, on separate recursos thresholds.
        // The branch requirement holds only because Start disabled ranks 1 and 2 and nothing
        // enables them until it is met. For example, 6 unspent with 3 spent on damage enables
        // Damage11 and Damage12, while Defense11 stays off.
        activate_affodable();
        deactivate_not_affordable();
    }

    void activate_affodable()
    {
        // The thresholds 3, 5 and 7 match the cost of one upgrade at rank 0, 1 and 2.
        if (recursos >= 3)
        {
            Damage00.GetComponent<UnityEngine.UI.Button>().interactable = true;
            Defense00.GetComponent<UnityEngine.UI.Button>().interactable = true;
            Speed00.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        if (recursos >= 5)
        {
            if (recursosDamage >= 3)
            {
                Damage11.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Damage12.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            if (recursosDefense >= 3)
            {
                Defense11.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Defense12.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            if (recursosSpeed >= 3)
            {
                Speed11.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Speed12.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }

        }
        if (recursos >= 7)
        {
            
            if (recursosDamage >= 8)
            {
                Damage21.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Damage22.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            if (recursosDefense >= 8)
            {
                Defense21.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Defense22.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            if (recursosSpeed >= 8)
            {
                Speed21.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Speed22.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            
        }

    }

    /// <summary>
    /// Unlike activation, this ignores branch spending and disables the whole rank in all three
    /// branches once recursos falls below its price.
    /// </summary>
    void deactivate_not_affordable()
    {
        if (recursos < 3)
        {
            Damage00.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Defense00.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Speed00.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }

        if (recursos < 5)
        {
            Damage11.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Damage12.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Defense11.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Defense12.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Speed11.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Speed12.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }

        if (recursos < 7)
        {
            Damage21.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Damage22.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Defense21.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Defense22.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Speed21.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Speed22.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
    }
    /// <summary>
    /// Called only from Start, together with deactivate_rank_2, to lock every rank above the roots
    /// before any purchase.
    /// </summary>
    void deactivate_rank_1()
    {
        Damage11.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Defense11.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Speed11.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Damage12.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Defense12.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Speed12.GetComponent<UnityEngine.UI.Button>().interactable = false;
    }

    void deactivate_rank_2()
    { 
        Damage21.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Defense21.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Speed21.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Damage22.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Defense22.GetComponent<UnityEngine.UI.Button>().interactable = false;
        Speed22.GetComponent<UnityEngine.UI.Button>().interactable = false;

    }
    /// <summary>
    /// Does not test recursos itself and relies on the button having been interactable. It adds 10%
    /// of base (40 × 0.1 = 4), and deactivating Damage00 stops it from being bought again.
    /// </summary>
    public void damageIncrease00()
    {
        increase = basedamage * 0.1;
        currentdamage = currentdamage + increase;
        recursos -= 3;
        recursosDamage += 3;
        Debug.Log("damage increase! level 0 ");
        Damage00.SetActive(false);
    }

    /// <summary>
    /// The two rank-1 damage options, 11 and 12, behave the same: each costs 5 and adds 20% of
    /// base, which is 8 at base 40.
    /// </summary>
    public void damageIncrease11()
    {
        increase = basedamage * 0.2;

        currentdamage = currentdamage + increase;
        recursos -= 5;
        recursosDamage += 5;
        Debug.Log("damage increase! level 1-1");
        Damage11.SetActive(false);
    }

    public void damageIncrease12()
    {
        increase = basedamage * 0.2;

        currentdamage = currentdamage + increase;
        recursos -= 5;
        recursosDamage += 5;
        Debug.Log("damage increase! level 1-2");
        Damage12.SetActive(false);
    }

    public void damageIncrease21()
    {
        increase = basedamage * 0.3;

        currentdamage = currentdamage + increase;
        recursos -= 7;
        recursosDamage += 7;
        Debug.Log("damage increase! level 2-1");
        Damage21.SetActive(false);
    }

    /// <summary>
    /// Adds only 15% of base (6 at base 40), half of damageIncrease21's 12, but it also sets
    /// ramUnlocked.
    /// </summary>
    public void damageIncrease22()
    {
        increase = basedamage * 0.15;

        currentdamage = currentdamage + increase;
        recursos -= 7;
        recursosDamage += 7;
        Debug.Log("damage increase! level 2-2");
        Damage22.SetActive(false);
        ramUnlocked = true;
    }

    /// <summary>
    /// At base 20 the defence steps are 2, 4, 4, 6 and 6, so buying all five brings defence to 42.
    /// </summary>
    public void defenseIncrease00()
    {
        increase = basedefense * 0.1;

        currentdefense = currentdefense + increase;
        recursos -= 3;
        recursosDefense += 3;
        Debug.Log("defense increase! level 0");
        Defense00.SetActive(false);
    }

    public void defenseIncrease11()
    {
        increase = basedefense * 0.2;

        currentdefense = currentdefense + increase;
        recursos -= 5;
        recursosDefense += 5;
        Debug.Log("defense increase! level 1-1");
        Defense11.SetActive(false);
    }

    public void defenseIncrease12()
    {
        increase = basedefense * 0.2;

        currentdefense = currentdefense + increase;
        recursos -= 5;
        recursosDefense += 5;
        Debug.Log("defense increase! level 1-2");
        Defense12.SetActive(false);
    }

    public void defenseIncrease21()
    {
        increase = basedefense * 0.3;

        currentdefense = currentdefense + increase;
        recursos -= 7;
        recursosDefense += 7;
        Debug.Log("defense increase! level 2-1");
        Defense21.SetActive(false);
    }

    public void defenseIncrease22()
    {
        increase = basedefense * 0.3;

        currentdefense = currentdefense + increase;
        recursos -= 7;
        recursosDefense += 7;
        Debug.Log("defense increase! level 2-2");
        Defense22.SetActive(false);
    }

    /// <summary>
    /// At base 1 the speed steps are 0.1, 0.2, 0.2, 0.3 and 0.3, so buying all five brings speed to
    /// 2.1.
    /// </summary>
    public void speedIncrease00()
    {
        increase = basespeed * 0.1;

        currentspeed = currentspeed + increase;
        recursos -= 3;
        recursosSpeed += 3;
        Debug.Log("speed increase! level 0");
        Speed00.SetActive(false);
    }

    public void speedIncrease11()
    {
        increase = basespeed * 0.2;

        currentspeed = currentspeed + increase;
        recursos -= 5;
        recursosSpeed += 5;
        Debug.Log("speed increase! level 1-1");
        Speed11.SetActive(false);
    }

    public void speedIncrease12()
    {
        increase = basespeed * 0.2;

        currentspeed = currentspeed + increase;
        recursos -= 5;
        recursosSpeed += 5;
        Debug.Log("speed increase! level 1-2");
        Speed12.SetActive(false);
    }

    public void speedIncrease21()
    {
        increase = basespeed * 0.3;

        currentspeed = currentspeed + increase;
        recursos -= 7;
        recursosSpeed += 7;
        Debug.Log("speed increase! level 2-1");
        Speed21.SetActive(false);
        jumpUnlocked = true;
    }

    public void speedIncrease22()
    {
        increase = basespeed * 0.3;

        currentspeed = currentspeed + increase;
        recursos -= 7;
        recursosSpeed += 7;
        Debug.Log("speed increase! level 2-2");
        Speed22.SetActive(false);
        stunUnlocked = true;
    }
}
