/*
 * Puts any swallowable object that enters this trigger into the fall state and adds it to the
 * FoodList of the player that claimed it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FallTrigger : MonoBehaviour
{
    public GamePlayerRole playerRole;

    void OnTriggerEnter(Collider other)
    { 
        Phagocytic ph = other.GetComponent<Phagocytic>();
        if (ph != null)
        {
            ph.SetFall();
            ph.target.FoodList.Add(ph);
        }
    }
}
