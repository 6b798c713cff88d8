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
        // Any collider leaving restores the panel layer, whatever layer it started on.
        other.gameObject.layer = AppConst.Layer.PanleLayer;
    }
}
