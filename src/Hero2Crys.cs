using UnityEngine;

/// <summary>
/// The opponent's crystals. useBlieNumber is what it may spend this turn; it grows by one each
/// round of hero2, up to 10.
/// </summary>
public class Hero2Crys : MonoBehaviour
{
    public int useBlieNumber = 1;
    private int roundCrystal = 1;

    void Start()
    {
        GameControllerMe._instatic.onNewRound += OnNewRound;
    }

    public bool GetCryStal(int need)
    {
        if (need <= useBlieNumber)
        {
            useBlieNumber -= need;
            return true;
        }
        return false;
    }

    void OnNewRound(string heroName)
    {
        if (heroName == "hero2")
        {
            if (roundCrystal < 10)
            {
                roundCrystal++;
            }
            useBlieNumber = roundCrystal;
        }
    }
}
