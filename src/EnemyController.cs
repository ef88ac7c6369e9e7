using UnityEngine;

/// <summary>
/// The enemy, host of a LookZoneContr: it turns the level's enemies angry once it attacks, and an
/// electric point destroys it.
/// </summary>
public class EnemyController : MonoBehaviour
{
    // Sent by its LookZoneContr when the hero is seen, and by DoorSurpriseContr when it wakes it.
    void Attacks()
    {
        SinglentonThings.Instance.angryEneies = true;
    }

    // Sent by electroContr.
    void EnemyDestroy()
    {
        Destroy(gameObject);
    }
}
