/*
 * Shows a level-up image whenever the LevelUP event is dispatched, listening from Start until
 * OnDestroy. Each event resets the image to the position recorded in Start and tints it with the
 * leveling player's skin color. After 0.1 seconds it moves over 0.5 seconds to 300 pixels above
 * the player's screen point, then hides 0.7 seconds later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class LevelUp : MonoBehaviour
{
    [SerializeField]
    private Image imageLevelUp;
    #region 生命周期
    private Vector3 startPosition;
    void Start ()
    {
        Singleton<EventDispatcher>.Instance.AddEventListener(EventKey.LevelUP, OnLevelUP);
        imageLevelUp.gameObject.SetActive(false);
        startPosition = imageLevelUp.transform.position;
    }
    #endregion

    #region 逻辑处理

    private void OnLevelUP(object obj)
    {
        // The event argument is expected to be the GamePlayerRole that leveled up; its transform
        // gives the screen point and its skin material gives the tint.
        GamePlayerRole gamePlayer = obj as GamePlayerRole;
        Vector3 screen           = Camera.main.WorldToScreenPoint(gamePlayer.transform.position);
        Vector2  curPos         = new Vector3(screen.x, screen.y);
        imageLevelUp.gameObject.SetActive(true);
        imageLevelUp.transform.position = startPosition;
        imageLevelUp.color = gamePlayer.PlayerSkin.material.color;
        if (gameObject.activeSelf)
        {
            // An earlier popup's coroutine is stopped so its hide cannot cut this one short.
            StopAllCoroutines();
            StartCoroutine(UpNumber(imageLevelUp.gameObject, curPos));
        }
    }
    IEnumerator UpNumber(GameObject obj,Vector3 target)
    {
        yield return new WaitForSeconds(0.1f);
        target.y += 300;
        obj.transform.DOMove(target, 0.5f);
        yield return new WaitForSeconds(0.7f);
        // A second level-up within 0.8 seconds reuses the same image; OnLevelUP stops this
        // coroutine first.
        imageLevelUp.gameObject.SetActive(false);
    }
    #endregion

    #region Utility methods
    private void OnDestroy()
    {
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventKey.LevelUP, OnLevelUP);
    }
	#endregion
}
