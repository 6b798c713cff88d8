using UnityEngine;

public class HoleExitTrigger : MonoBehaviour
{
    public GamePlayerRole playerRole;
    private void OnTriggerStay(Collider other)
    {
        Phagocytic ph = other.GetComponent<Phagocytic>();
        if (ph != null)
        {
            ph.OnHoleStayTrigger(this);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any collider leaving gets the panel layer; an object that leaves unswallowed then gets its
        // own material and layer back.
        other.gameObject.layer = AppConst.Layer.PanleLayer;
        Phagocytic ph = other.GetComponent<Phagocytic>();
        if (ph != null)
        {
            ph.SetNormalHoleExitTrigger(this);
        }
    }
}
