/*
 * The hole's entry trigger. For a normal player it skips objects above the player's level, and all
 * objects while the player is dead. It then sets people falling, stops cars and passes swallowable
 * objects to SetHoleEnterTrigger.
 */
using UnityEngine;

public class HoleEnterTrigger : MonoBehaviour
{
    public GamePlayerRole playerRole;
    private int layer;

    private void Start()
    {
        layer = transform.parent.Find("HoleCollider").gameObject.layer;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Other player types skip this check, but SetHoleEnterTrigger still compares levels.
        if (playerRole.playerType == PlayerType.Normal)
        {
            if (playerRole.CurLevel < FoodLevel.GetObjectLevel(other.gameObject) || playerRole.IsDeath)
            {
                return;
            }
        }
        if (other.gameObject.tag == "People")
        {
            other.GetComponent<Animator>().SetBool("IsDown", true);
        }
        if (other.GetComponent<Car>() != null)
        {
            other.GetComponent<Car>().IsMove = false;
        }
        Phagocytic ph = other.GetComponent<Phagocytic>();
        if (ph != null)
        {
            ph.SetHoleEnterTrigger(this);
        }
    }
}
