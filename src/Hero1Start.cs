using UnityEngine;

/// <summary>
/// The player's crystals. They are kept in the HeroCry label among the children, shown as
/// "used/total", and refilled when hero1's round starts.
/// </summary>
public class Hero1Start : MonoBehaviour
{
    private HeroCry crystal;

    void Start()
    {
        crystal = GetComponentInChildren<HeroCry>();
        crystal.UpdateShow();
        GameControllerMe._instatic.onNewRound += OnNewRound;
    }

    /// <summary>
    /// Pays need crystals when they fit within the total; otherwise nothing changes.
    /// </summary>
    public bool GetCryStal(int need)
    {
        if (crystal.userNumber + need <= crystal.TotalNumber)
        {
            crystal.userNumber += need;
            crystal.UpdateShow();
            return true;
        }
        return false;
    }

    void OnNewRound(string heroName)
    {
        if (heroName == "hero1")
        {
            if (crystal.TotalNumber < 10)
            {
                crystal.TotalNumber++;
            }
            crystal.userNumber = 0;
            crystal.UpdateShow();
        }
    }
}
