using UnityEngine;

public class TriggerFlying : MonoBehaviour
{
    public GameObject ChasingCopter;
    public GameObject EnemyCopter;
    public GameObject BossCopter;
    public GameObject Boss;
    public GameObject HUD;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides this trigger and the boss group, then shows the HUD and both copters for the chase.
    /// </summary>
    void setChaseModeActive()
    {
        gameObject.SetActive(false);
        BossCopter.SetActive(false);
        Boss.SetActive(false);
        HUD.SetActive(true);
        EnemyCopter.SetActive(true);
        ChasingCopter.SetActive(true);

    }
}
